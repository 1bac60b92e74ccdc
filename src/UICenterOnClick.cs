using UnityEngine;

/// <summary>
/// Clicking the object this script is attached to centers the parent scroll view on it,
/// using a UICenterOnChild in the parents if there is one, or else springing the clipped panel.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class UICenterOnClick : MonoBehaviour
{
	void OnClick ()
	{
		UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);

		if (center != null)
		{
			if (center.enabled) center.CenterOn(transform);
		}
		else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
		{
			// Figure out the difference between the panel's center and the dragged object's center
			UIDraggablePanel drag = panel.GetComponent<UIDraggablePanel>();
			Vector3 offset = -panel.cachedTransform.InverseTransformPoint(transform.position);

			// Spring the panel to this calculated position
			if (!drag.shouldMoveHorizontally) offset.x = panel.cachedTransform.localPosition.x;
			if (!drag.shouldMoveVertically) offset.y = panel.cachedTransform.localPosition.y;

			SpringPanel.Begin(panel.cachedGameObject, offset, 6f);
		}
	}
}
