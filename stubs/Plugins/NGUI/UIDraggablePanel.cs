// Stand-in for NGUI's UIDraggablePanel: drags move the clipped panel (and its clip rectangle the other way)
// along the allowed axes.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public Vector3 scale = new Vector3(1f, 0f, 0f);
	public float scrollWheelFactor = 0.25f;
	bool mPressed;

	public bool shouldMoveHorizontally { get { return scale.x != 0f; } }
	public bool shouldMoveVertically { get { return scale.y != 0f; } }

	public void Press(bool pressed) {
		if (!enabled || !NGUITools.GetActive(gameObject)) return;
		mPressed = pressed;
		SpringPanel sp = GetComponent<SpringPanel>();
		if (pressed && sp != null) sp.enabled = false;
	}

	// Screen pixels become the root's units (activeHeight per screen height).
	public void Drag() {
		if (!enabled || !mPressed || UICamera.currentTouch == null) return;
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
		float k = root != null ? (float)root.activeHeight / Screen.height : 1f;
		Vector2 d = UICamera.currentTouch.delta * k;
		MoveRelative(new Vector3(d.x * scale.x, d.y * scale.y, 0f));
	}

	public void Scroll(float delta) {
		if (enabled && NGUITools.GetActive(gameObject)) MoveRelative(scale * (delta * scrollWheelFactor * 100f));
	}

	public void MoveRelative(Vector3 relative) {
		transform.localPosition += relative;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel == null) return;
		Vector4 cr = panel.clipRange;
		cr.x -= relative.x;
		cr.y -= relative.y;
		panel.clipRange = cr;
	}

	// There are no scroll bars in the stand-in.
	public void UpdateScrollbars(bool recalculateBounds) { }
}
