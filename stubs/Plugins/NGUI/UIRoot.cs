// Stand-in for NGUI's UIRoot with this project's additions (fixed width, fixed/original positions).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 640;

	public int activeHeight { get { return manualHeight; } }
	public float pixelSizeAdjustment { get { return 1f; } }

	public float GetFixedWidth() { return (float)activeHeight * Screen.width / Screen.height; }
	public Vector3 GetFixedPosition(Vector3 world) { return transform.InverseTransformPoint(world); }
	public Vector3 GetOriginalPosition(Vector3 fixedPos) { return transform.TransformPoint(fixedPos); }
}
