// Stand-in for the Unity engine's MeshRenderer: a Renderer for the mesh of the object's MeshFilter.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
