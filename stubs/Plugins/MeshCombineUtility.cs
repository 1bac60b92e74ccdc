// Stand-in for Unity Standard Assets' MeshCombineUtility: merges sub-meshes, moved by their matrices, into one new mesh (vertices, uv, triangles).
using System.Collections.Generic;
using UnityEngine;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	/// <summary>
	/// Ignores generateStrips and drops normals, tangents and colours, which Standard Assets'
	/// version keeps.
	/// </summary>
	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		List<Vector3> vertices = new List<Vector3>();
		List<Vector2> uv = new List<Vector2>();
		List<int> triangles = new List<int>();
		foreach (MeshInstance c in combines) {
			int offset = vertices.Count;
			Vector3[] v = c.mesh.vertices;
			Vector2[] u = c.mesh.uv;
			for (int i = 0; i < v.Length; i++) {
				vertices.Add(c.transform.MultiplyPoint(v[i]));
				uv.Add(i < u.Length ? u[i] : Vector2.zero);
			}
			foreach (int t in c.mesh.GetTriangles(c.subMeshIndex)) triangles.Add(t + offset);
		}
		Mesh mesh = new Mesh();
		mesh.name = "Combined Mesh";
		mesh.vertices = vertices.ToArray();
		mesh.uv = uv.ToArray();
		mesh.triangles = triangles.ToArray();
		return mesh;
	}
}
