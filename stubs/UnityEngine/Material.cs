// Stand-in for the Unity engine's Material: a shader and the property values set on it (unset ones read as
// null / clear); draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader;
        internal object owner;
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            floats = new Dictionary<string, float>(source.floats);
            vectors = new Dictionary<string, Vector4>(source.vectors);
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        /// <summary>
        /// Lookups ignore the shader, so an unset name quietly gives the default; Unity logs an
        /// error when the shader lacks the property.
        /// </summary>
        static T Get<T>(Dictionary<string, T> d, string key) { T v; d.TryGetValue(key, out v); return v; }

        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public void SetVector(string propertyName, Vector4 value) { vectors[propertyName] = value; }
        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        public Color GetColor(string propertyName) { return Get(colors, propertyName); }
        public void SetTexture(string propertyName, Texture value) { textures[propertyName] = value; }
        public Texture GetTexture(string propertyName) { return Get(textures, propertyName); }
    }
}
