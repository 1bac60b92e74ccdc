using UnityEngine;

// Puts its color onto the UILabel beside it.
public class LabelColorChanger : MonoBehaviour
{
	public Color color = Color.white;
	private UILabel label;

	void Start ()
	{
		label = GetComponent<UILabel>();
	}

	void Update ()
	{
		label.color = color;
	}
}
