// Stand-in for the Unity engine's legacy Animation: keeps which clips play and their time; moves nothing.
// A name with no clip gets a 1 s clip on demand, since no art is loaded.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        WrapMode mode;
        List<AnimationState> states = new List<AnimationState>();

        public WrapMode wrapMode {
            get { return mode; }
            set { mode = value; foreach (AnimationState s in states) s.wrapMode = value; }
        }
        public bool isPlaying { get { foreach (AnimationState s in states) if (s.enabled) return true; return false; } }

        public AnimationState this[string name] {
            get {
                foreach (AnimationState s in states) if (s.name == name) return s;
                AnimationClip c = clip != null && clip.name == name ? clip : new AnimationClip { name = name };
                AnimationState n = new AnimationState { name = name, clip = c, wrapMode = mode };
                states.Add(n);
                return n;
            }
        }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            AnimationState p = this[animation];
            foreach (AnimationState s in states) if (s != p) { s.enabled = false; s.time = 0f; }
            p.enabled = true;
            return true;
        }
        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        internal override void EngineUpdate()
        {
            foreach (AnimationState s in states) {
                if (!s.enabled) continue;
                s.time += Time.deltaTime;
                if (s.time < s.length || s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong) continue;
                if (s.wrapMode == WrapMode.ClampForever) s.time = s.length;
                else { s.enabled = false; s.time = 0f; }
            }
        }
    }
}
