// Stand-in for the Unity engine's Collider: a shape that rays and moving bodies test against.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Rigidbody attachedRigidbody {
            get {
                for (Transform t = transform; t != null; t = t.parent) {
                    Rigidbody r = t.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }
        internal abstract Bounds bounds { get; }
        internal abstract bool Cast(Ray ray, float maxDistance, out RaycastHit hit);
    }
}
