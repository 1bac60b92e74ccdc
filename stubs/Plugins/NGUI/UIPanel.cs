// Stand-in for NGUI's UIPanel: keeps its widgets, alpha and clipping; draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector4 clipRange = Vector4.zero;
	List<UIWidget> mWidgets = new List<UIWidget>();
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }

	public void AddWidget(UIWidget w) { if (w != null && !mWidgets.Contains(w)) mWidgets.Add(w); }
	public void RemoveWidget(UIWidget w) { mWidgets.Remove(w); }

	// A point is visible when the panel does not clip or the point lies inside the clip rectangle.
	public bool IsVisible(Vector3 worldPos) {
		if (clipping == UIDrawCall.Clipping.None) return true;
		Vector3 p = cachedTransform.InverseTransformPoint(worldPos);
		return Mathf.Abs(p.x - clipRange.x) <= clipRange.z * 0.5f && Mathf.Abs(p.y - clipRange.y) <= clipRange.w * 0.5f;
	}
}
