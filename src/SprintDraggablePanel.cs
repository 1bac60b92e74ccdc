using UnityEngine;

public class SprintDraggablePanel : UIDraggablePanel
{
}
