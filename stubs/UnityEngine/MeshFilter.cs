// Stand-in for the Unity engine's MeshFilter: holds the object's mesh (reading mesh makes this filter's own copy).
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        public Mesh mesh {
            get {
                if (sharedMesh != null && ReferenceEquals(sharedMesh.owner, this)) return sharedMesh;
                Mesh m = sharedMesh != null ? sharedMesh.Copy() : new Mesh();
                m.owner = this;
                return sharedMesh = m;
            }
            set { sharedMesh = value; }
        }
    }
}
