// Stand-in for the Unity engine's Renderer: keeps its materials (reading material makes this renderer's own copy,
// as Unity does); draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        /// <summary>
        /// A plain field here that nothing reads, while Unity's enabled is a property that switches
        /// the object's drawing on or off.
        /// </summary>
        public bool enabled = true;
        public bool useLightProbes;
        Material[] mats = new Material[0];

        public Material sharedMaterial {
            get { return mats.Length > 0 ? mats[0] : null; }
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
        }
        public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = (Material[])value.Clone(); } }
        public Material material {
            get { if (mats.Length == 0) mats = new Material[1]; return Own(); }
            set { sharedMaterial = value; }
        }

        Material Own()
        {
            Material m = mats[0];
            if (m != null && ReferenceEquals(m.owner, this)) return m;
            Material copy = m != null ? new Material(m) { name = m.name + " (Instance)" } : new Material(Shader.Find("Diffuse")) { name = "Default-Diffuse (Instance)" };
            copy.owner = this;
            return mats[0] = copy;
        }
    }
}
