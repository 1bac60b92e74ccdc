// Stand-in for the Unity engine's Collision: what OnCollisionEnter receives about the other collider.
namespace UnityEngine
{
    public class Collision
    {
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }

        internal Collision(Collider other) { collider = other; }
    }
}
