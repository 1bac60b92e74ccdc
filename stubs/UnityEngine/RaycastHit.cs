// Stand-in for the Unity engine's RaycastHit: what a ray cast found.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }
}
