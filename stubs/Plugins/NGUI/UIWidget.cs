// Stand-in for NGUI's UIWidget: holds a widget's colour, depth, pivot and size; draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public int depth;
	public Pivot pivot = Pivot.Center;
	UIPanel mPanel;

	public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
	public Transform cachedTransform { get { return transform; } }
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	// NGUI 2.x meaning: the offset of the pivot from the top-left corner, in relative size units.
	public Vector2 pivotOffset {
		get {
			int i = (int)pivot;
			return new Vector2(-0.5f * (i % 3), 0.5f * (i / 3));
		}
	}

	public UIPanel panel {
		get {
			if (mPanel == null) {
				mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
				if (mPanel != null) mPanel.AddWidget(this);
			}
			return mPanel;
		}
		set { mPanel = value; }
	}

	// Nothing is rendered, so there is no geometry to rebuild and no pixel size to match.
	public void MarkAsChanged() { }
	public void MakePixelPerfect() { }
}
