// Stand-in for the Unity engine's NavMeshAgent: walks its transform straight to the destination at its speed and
// turns it to face the way it goes; there is no nav mesh.
namespace UnityEngine
{
    public sealed class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float angularSpeed = 120f;
        public float stoppingDistance;
        bool hasDestination;
        Vector3 destination;

        public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }
        public void ActivateCurrentOffMeshLink(bool activated) { }

        internal override void EngineUpdate()
        {
            if (!hasDestination) return;
            Vector3 to = destination - transform.position;
            if (to.magnitude <= stoppingDistance) return;
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            Vector3 flat = new Vector3(to.x, 0f, to.z);
            if (flat.sqrMagnitude > 1e-6f)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), angularSpeed * Time.deltaTime);
        }
    }
}
