// Stand-in for the Unity engine's Shader: only a name (Find gives a blank shader of that name).
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
}
