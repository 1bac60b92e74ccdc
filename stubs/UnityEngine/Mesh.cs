// Stand-in for the Unity engine's Mesh: keeps vertices, uv and triangles (one sub-mesh); draws nothing.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        Vector2[] uvs = new Vector2[0];
        int[] tris = new int[0];
        internal object owner;

        public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = (Vector2[])value.Clone(); } }
        public int[] triangles { get { return (int[])tris.Clone(); } set { tris = (int[])value.Clone(); } }
        public int subMeshCount { get { return 1; } }
        /// <summary>
        /// The submesh argument is ignored and every triangle comes back, whereas Unity returns
        /// only that sub-mesh's indices.
        /// </summary>
        public int[] GetTriangles(int submesh) { return triangles; }

        internal Mesh Copy() { return new Mesh { name = name, verts = verts, uvs = uvs, tris = tris }; }
    }
}
