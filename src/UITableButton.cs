/*
 * Passes drag, press and scroll input on this object to a draggable panel, so a button inside a
 * scrolling table still scrolls it. If no panel is assigned, Start looks for one among the
 * parents. Events are ignored while the component is disabled, the object is inactive or there is
 * no panel.
 */
using UnityEngine;

public class UITableButton : MonoBehaviour {

    public UIDraggablePanel draggablePanel;
	
	void OnDrag (Vector2 delta) 
    { 
        if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null) 
            draggablePanel.Drag (); 
    }

    void OnPress (bool pressed) 
    { 
        if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null) 
            draggablePanel.Press(pressed); 
    }

    void OnScroll (float delta) 
    { 
        if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null) 
            draggablePanel.Scroll (delta); 
    }
	// Use this for initialization
	void Start () {
        if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
