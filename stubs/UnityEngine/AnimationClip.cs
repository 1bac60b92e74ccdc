// Stand-in for the Unity engine's AnimationClip: a named clip with a length (1 s unless set) and its events; no curves.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        public float length = 1f;
        internal List<AnimationEvent> events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }
}
