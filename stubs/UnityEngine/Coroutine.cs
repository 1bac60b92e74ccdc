// Stand-in for the Unity engine's Coroutine: an iterator run by the player loop on its MonoBehaviour, resumed
// after what it yields (null, WaitForSeconds, WaitForEndOfFrame, WaitForFixedUpdate, nested IEnumerator,
// another Coroutine, an AsyncOperation).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string byName, label;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        int kind, frame, fixedMark;
        double until;
        Coroutine other;
        AsyncOperation op;

        internal Coroutine(MonoBehaviour owner, IEnumerator root, string byName, string label)
        {
            this.owner = owner;
            this.root = root;
            this.byName = byName;
            this.label = label;
            stack.Push(root);
        }

        internal bool Ready(int phase)
        {
            if (done) return false;
            if (owner.destroyed || !owner.go.activeInHierarchy) { done = true; return false; }
            switch (kind) {
                case 2: return phase == 1 && Host.fixedSteps > fixedMark;
                case 3: return phase == 2 && Time.frameCount > frame;
            }
            if (phase != 0) return false;
            switch (kind) {
                case 1: return Time.frameCount > frame && Time.now >= until;
                case 4: return other.done;
                case 5: return op.isDone;
                default: return Time.frameCount > frame;
            }
        }

        internal void Step()
        {
            while (!done) {
                if (stack.Count == 0) { done = true; return; }
                IEnumerator e = stack.Peek();
                bool more;
                try {
                    more = e.MoveNext();
                } catch (Exception ex) {
                    string n = e.GetType().Name;
                    Host.Report(ex, owner.GetType().Name + "." + (n.StartsWith("<") ? n.Substring(1, n.IndexOf('>') - 1) : label ?? n));
                    done = true;
                    return;
                }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                frame = Time.frameCount;
                if (y is Coroutine c) {
                    if (c.done) continue;
                    kind = 4;
                    other = c;
                } else if (y is AsyncOperation a) {
                    kind = 5;
                    op = a;
                } else if (y is WaitForSeconds w) {
                    kind = 1;
                    until = Time.now + w.seconds;
                } else if (y is WaitForFixedUpdate) {
                    kind = 2;
                    fixedMark = Host.fixedSteps;
                } else if (y is WaitForEndOfFrame) {
                    kind = 3;
                    if (!Host.endOfFrame) frame--;
                } else kind = 0;
                return;
            }
        }
    }
}
