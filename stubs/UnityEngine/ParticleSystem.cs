// Stand-in for the Unity engine's ParticleSystem: keeps play state; one that does not loop stops after its
// duration. No particles.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool loop = true;
        public float duration = 5f;
        public float time;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            time = 0f;
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) { p.isPlaying = true; p.time = 0f; }
        }

        internal override void EngineUpdate()
        {
            if (!isPlaying) return;
            time += Time.deltaTime;
            if (time >= duration) {
                if (loop) time %= duration;
                else isPlaying = false;
            }
        }
    }
}
