// Stand-in for the Unity engine's Input: the host queues frames of input (touch, drag, key); each frame of the
// player loop takes the next one. Touches also drive mouse button 0 and mousePosition, as on a device.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly Queue<(bool down, Vector2? pos, TouchPhase? phase, Vector2 delta, KeyCode? key)> queue =
            new Queue<(bool, Vector2?, TouchPhase?, Vector2, KeyCode?)>();
        static bool held, wasHeld;
        static Vector3 mouse, lastMouse;
        static Touch[] current = new Touch[0];
        static KeyCode? key;

        internal static void Push(bool down, Vector2? pos, TouchPhase? phase, Vector2 delta, KeyCode? key) { queue.Enqueue((down, pos, phase, delta, key)); }

        internal static void Advance()
        {
            wasHeld = held;
            lastMouse = mouse;
            held = false;
            current = new Touch[0];
            key = null;
            if (queue.Count == 0) return;
            var f = queue.Dequeue();
            held = f.down;
            key = f.key;
            if (f.pos is Vector2 p) mouse = new Vector3(p.x, p.y, 0f);
            if (f.phase is TouchPhase ph)
                current = new[] { new Touch { position = (Vector2)mouse, deltaPosition = f.delta, deltaTime = Time.raw, tapCount = 1, phase = ph } };
        }
        internal static void Reset()
        {
            queue.Clear();
            held = wasHeld = false;
            mouse = lastMouse = Vector3.zero;
            current = new Touch[0];
            key = null;
        }
        public static bool GetKeyUp(KeyCode k) { return key == k; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
        public static Vector3 mousePosition { get { return mouse; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static float GetAxis(string axisName)
        {
            // Mouse axes stay zero unless the touch or button is held in both this frame and the
            // last; Unity's Mouse X and Y follow the pointer's movement whether or not a button is
            // down.
            if (!held || !wasHeld) return 0f;
            return axisName == "Mouse X" ? (mouse.x - lastMouse.x) * 0.1f : axisName == "Mouse Y" ? (mouse.y - lastMouse.y) * 0.1f : 0f;
        }
    }
}
