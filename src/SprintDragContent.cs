/*
 * Forwards drag, press and scroll events from this object to a SprintDraggablePanel. The panel is
 * resolved in Awake from the assigned UIPanel, adding the component if it is absent, or otherwise
 * in Start from the nearest parent.
 */
using UnityEngine;

public class SprintDragContent : MonoBehaviour
{
	public SprintDraggablePanel draggablePanel;

	public UIPanel panel;

	private void Awake()
	{
		if (panel != null)
		{
			if (draggablePanel == null)
			{
				draggablePanel = panel.GetComponent<SprintDraggablePanel>();
				if (draggablePanel == null)
				{
					draggablePanel = panel.gameObject.AddComponent<SprintDraggablePanel>();
				}
			}
			// Once resolved, the panel reference is cleared, so only draggablePanel is used
			// afterwards.
			panel = null;
		}
	}

	private void OnDrag(Vector2 delta)
	{
		// Events are dropped while this component is disabled or inactive, or when it has no
		// target panel.
		if (base.enabled && NGUITools.GetActive(base.gameObject) && draggablePanel != null)
		{
			draggablePanel.Drag();
		}
	}

	private void OnPress(bool pressed)
	{
		if (base.enabled && NGUITools.GetActive(base.gameObject) && draggablePanel != null)
		{
			draggablePanel.Press(pressed);
		}
	}

	private void OnScroll(float delta)
	{
		if (base.enabled && NGUITools.GetActive(base.gameObject) && draggablePanel != null)
		{
			draggablePanel.Scroll(delta);
		}
	}

	private void Start()
	{
		if (draggablePanel == null)
		{
			draggablePanel = NGUITools.FindInParents<SprintDraggablePanel>(base.gameObject);
		}
	}
}
