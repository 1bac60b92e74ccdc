// Stand-in for the Unity engine's AudioSource: keeps clip, volume, pitch and play state; plays its clip when its object
// becomes active (as with playOnAwake, the default); a clip that is not looped stops after its length. Nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public float time;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; time = 0f; }
        public void Stop() { isPlaying = false; time = 0f; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            if (clip == null) return;
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource s = go.AddComponent<AudioSource>();
            s.clip = clip;
            s.volume = volume;
            s.Play();
            Destroy(go, clip.length);
        }

        internal override void EngineUpdate()
        {
            if (!isPlaying) return;
            time += Time.deltaTime * pitch;
            if (time >= clip.length) {
                if (loop) time %= clip.length;
                else Stop();
            }
        }
    }
}
