// Stand-in for NGUI's UICenterOnChild: springs the draggable panel above it so that a child sits at the centre
// of the panel's clip rectangle.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;

	public void CenterOn(Transform target) {
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (target == null || panel == null) return;
		UIDraggablePanel drag = panel.GetComponent<UIDraggablePanel>();
		Transform pt = panel.cachedTransform;
		Vector3 offset = pt.InverseTransformPoint(target.position) - new Vector3(panel.clipRange.x, panel.clipRange.y, 0f);
		if (drag != null && !drag.shouldMoveHorizontally) offset.x = 0f;
		if (drag != null && !drag.shouldMoveVertically) offset.y = 0f;
		offset.z = 0f;
		centeredObject = target.gameObject;
		SpringPanel.Begin(panel.cachedGameObject, pt.localPosition - offset, 8f);
	}
}
