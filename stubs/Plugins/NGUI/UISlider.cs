// Stand-in for NGUI's UISlider: a 0..1 value shown by the foreground's scale and the thumb's place; drags move it
// (this project's copy made OnDrag and OnPress public).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public enum Direction { Horizontal, Vertical }

	public Transform foreground;
	public Transform thumb;
	public Direction direction = Direction.Horizontal;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	public int numberOfSteps = 0;
	public Vector2 fullSize = Vector2.zero;
	[SerializeField] float rawValue = 1f;

	public float sliderValue {
		get { return numberOfSteps > 1 ? Mathf.Round(rawValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : rawValue; }
		set { Set(value, false); }
	}

	// Until set, the full size is the foreground's scale.
	Vector2 size { get { if (fullSize == Vector2.zero && foreground != null) fullSize = foreground.localScale; return fullSize; } }

	void Start() { Set(rawValue, true); }

	void Set(float input, bool force) {
		float before = sliderValue;
		rawValue = Mathf.Clamp01(input);
		float v = sliderValue;
		if (!force && before == v) return;
		bool h = direction == Direction.Horizontal;
		Vector2 s = size;
		if (foreground != null) {
			foreground.localScale = h ? new Vector3(s.x * v, s.y, 1f) : new Vector3(s.x, s.y * v, 1f);
			if (thumb != null) {
				Vector3 p = thumb.localPosition;
				if (h) p.x = foreground.localPosition.x + s.x * v; else p.y = foreground.localPosition.y + s.y * v;
				thumb.localPosition = p;
			}
		}
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
	}

	// The value follows drags only.
	public void OnPress(bool pressed) { }

	public void OnDrag(Vector2 delta) {
		Vector2 s = size;
		if (direction == Direction.Horizontal) { if (s.x != 0f) Set(rawValue + delta.x / s.x, false); }
		else if (s.y != 0f) Set(rawValue + delta.y / s.y, false);
	}
}
