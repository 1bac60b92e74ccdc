// Stand-in for NGUI's UICamera with this project's additions (disableMouseOrTouch, enableMouseOrTouch): turns the
// primary mouse button / touch into OnPress, OnDrag, OnClick and OnDoubleClick messages to the collider under it.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }

	public class MouseOrTouch
	{
		public Vector2 pos, delta, totalDelta;
		public GameObject current, pressed;
		public ClickNotification clickNotification = ClickNotification.BasedOnDelta;
	}

	public LayerMask eventReceiverMask = -1;
	public bool allowMultiTouch = true;

	public static MouseOrTouch currentTouch;
	public static Camera currentCamera;
	public static GameObject hoveredObject, selectedObject;
	public static Vector2 lastTouchPosition;

	static List<UICamera> sList = new List<UICamera>();
	static int sFrame = -1;
	static float sClickTime;
	static GameObject sClickObject;
	bool mHandlesEvents = true;

	public void disableMouseOrTouch() { mHandlesEvents = false; }
	public void enableMouseOrTouch() { mHandlesEvents = true; }

	public static bool IsHighlighted(GameObject go) { return go != null && hoveredObject == go; }

	public static bool IsVisible(ref RaycastHit hit) {
		UIPanel p = NGUITools.FindInParents<UIPanel>(hit.collider.gameObject);
		return p == null || p.IsVisible(hit.point);
	}

	void OnEnable() { sList.Add(this); }
	void OnDisable() { sList.Remove(this); }

	// The nearest visible collider under the point, from the cameras that handle events, highest depth first.
	static GameObject Raycast(Vector2 pos) {
		List<UICamera> cams = sList.FindAll(c => c.mHandlesEvents && c.GetComponent<Camera>() != null);
		cams.Sort((a, b) => b.GetComponent<Camera>().depth.CompareTo(a.GetComponent<Camera>().depth));
		foreach (UICamera uc in cams) {
			Camera cam = uc.GetComponent<Camera>();
			int mask = cam.cullingMask & uc.eventReceiverMask.value;
			if (mask == 0) continue;
			RaycastHit[] hits = Physics.RaycastAll(cam.ScreenPointToRay(new Vector3(pos.x, pos.y, 0f)), cam.farClipPlane - cam.nearClipPlane, mask);
			System.Array.Sort(hits, (x, y) => x.distance.CompareTo(y.distance));
			for (int i = 0; i < hits.Length; ++i)
				if (IsVisible(ref hits[i])) { currentCamera = cam; return hits[i].collider.gameObject; }
		}
		return null;
	}

	static void Notify(GameObject go, string func, object arg) {
		if (go == null) return;
		if (arg == null) go.SendMessage(func, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(func, arg, SendMessageOptions.DontRequireReceiver);
	}

	void Update() {
		if (sFrame == Time.frameCount) return;
		sFrame = Time.frameCount;
		Vector3 mp = Input.mousePosition;
		Vector2 pos = new Vector2(mp.x, mp.y);
		lastTouchPosition = pos;
		// Only the left mouse button is read; NGUI's UICamera also handles touches and the other
		// buttons and sends OnHover and OnSelect, which this stub never does.
		if (Input.GetMouseButtonDown(0)) {
			currentTouch = new MouseOrTouch();
			currentTouch.pos = pos;
			currentTouch.pressed = currentTouch.current = hoveredObject = selectedObject = Raycast(pos);
			Notify(currentTouch.pressed, "OnPress", true);
		} else if (currentTouch != null && Input.GetMouseButton(0) && pos != currentTouch.pos) {
			currentTouch.delta = pos - currentTouch.pos;
			currentTouch.totalDelta += currentTouch.delta;
			currentTouch.pos = pos;
			// A drag of over 40 pixels in all cancels the click; NGUI takes this limit from its
			// click threshold fields.
			if (currentTouch.clickNotification == ClickNotification.BasedOnDelta && currentTouch.totalDelta.magnitude > 40f)
				currentTouch.clickNotification = ClickNotification.None;
			Notify(currentTouch.pressed, "OnDrag", currentTouch.delta);
		}
		if (Input.GetMouseButtonUp(0) && currentTouch != null) {
			GameObject pressed = currentTouch.pressed;
			Notify(pressed, "OnPress", false);
			// Unlike NGUI, no OnDrop goes to the object released over.
			currentTouch.current = Raycast(pos);
			if (pressed != null && currentTouch.current == pressed && currentTouch.clickNotification != ClickNotification.None) {
				Notify(pressed, "OnClick", null);
				if (sClickObject == pressed && Time.realtimeSinceStartup - sClickTime < 0.25f) Notify(pressed, "OnDoubleClick", null);
				sClickObject = pressed;
				sClickTime = Time.realtimeSinceStartup;
			}
			hoveredObject = null;
			currentTouch = null;
		}
	}
}
