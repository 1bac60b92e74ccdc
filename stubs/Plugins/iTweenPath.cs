// Stand-in for the iTween library's iTweenPath: a named list of path nodes; active paths are found by name.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly List<iTweenPath> active = new List<iTweenPath>();
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { if (!active.Contains(this)) active.Add(this); }
	void OnDisable() { active.Remove(this); }
	void OnDestroy() { active.Remove(this); }

	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath p in active) {
			if (p != null && string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase)) return p.nodes.ToArray();
		}
		return null;
	}
}
