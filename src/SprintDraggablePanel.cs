/// <summary>
/// A UIDraggablePanel subclass that adds nothing of its own.
/// </summary>
public class SprintDraggablePanel : UIDraggablePanel
{
}
