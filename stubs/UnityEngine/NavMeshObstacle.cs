// Stand-in for the Unity engine's NavMeshObstacle: a switch only; no nav mesh is carved.
namespace UnityEngine
{
    public sealed class NavMeshObstacle : Behaviour
    {
    }
}
