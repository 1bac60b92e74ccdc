// Stand-in for the Unity engine's legacy Animation: keeps which clips play and their time and sends a clip's events
// to its object as the time passes them; moves nothing. A name with no clip gets a 1 s clip on demand, since no art
// is loaded.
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

        /// <summary>
        /// A name with no state gets a new state and clip in this stub, so this never returns null;
        /// Unity returns null for a name it has no clip for.
        /// </summary>
        public AnimationState this[string name] {
            get {
                foreach (AnimationState s in states) if (s.name == name) return s;
                AnimationClip c = clip != null && clip.name == name ? clip : new AnimationClip { name = name };
                AnimationState n = new AnimationState { name = name, clip = c, wrapMode = mode };
                states.Add(n);
                return n;
            }
        }
        public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, clip = clip, wrapMode = mode }); }
        public bool Play() { return clip != null && Play(clip.name); }
        /// <summary>
        /// Play always returns true here, even for a name no clip was added under; Unity returns
        /// false when it has no animation of that name.
        /// </summary>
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
            foreach (AnimationState s in states.ToArray()) {
                if (!s.enabled) continue;
                float from = s.time;
                s.time += Time.deltaTime;
                bool loops = s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong;
                foreach (AnimationEvent e in s.clip.events) {
                    float at = e.time;
                    if (loops && at < from) at += (float)System.Math.Ceiling((from - at) / s.length) * s.length;
                    if (at >= from && at < s.time) SendMessage(e.functionName);
                }
                if (s.time < s.length || loops) continue;
                if (s.wrapMode == WrapMode.ClampForever) s.time = s.length;
                else { s.enabled = false; s.time = 0f; }
            }
        }
    }
}
