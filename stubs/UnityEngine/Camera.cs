// Stand-in for the Unity engine's Camera: keeps its settings and casts rays from screen points; draws nothing, but
// sends its image effects OnRenderImage each frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float depth;
        public int cullingMask = -1;

        public static Camera main {
            get {
                foreach (Camera c in allCameras) if (c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }
        public static Camera[] allCameras {
            get {
                List<Camera> list = new List<Camera>();
                foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
                    if (((Camera)o).enabled) list.Add((Camera)o);
                return list.ToArray();
            }
        }

        // After LateUpdate, as the engine renders: each enabled behaviour on the camera with OnRenderImage gets the
        // image so far and a texture to write into; the last one writes to the screen (null).
        internal void Render()
        {
            List<(MonoBehaviour, MethodInfo)> effects = new List<(MonoBehaviour, MethodInfo)>();
            foreach (Component c in go.components.ToArray()) {
                if (!(c is MonoBehaviour m) || !m.enabledFlag) continue;
                for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
                    MethodInfo f = t.GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                        | BindingFlags.DeclaredOnly, null, new[] { typeof(RenderTexture), typeof(RenderTexture) }, null);
                    if (f != null) { effects.Add((m, f)); break; }
                }
            }
            RenderTexture source = new RenderTexture();
            for (int i = 0; i < effects.Count; i++) {
                RenderTexture destination = i < effects.Count - 1 ? new RenderTexture() : null;
                try { effects[i].Item2.Invoke(effects[i].Item1, BindingFlags.DoNotWrapExceptions, null, new object[] { source, destination }, null); }
                catch (Exception e) { Host.Report(e, effects[i].Item1.GetType().Name + ".OnRenderImage"); }
                source = destination;
            }
        }

        /// <summary>
        /// Always the whole screen here; in Unity this follows the camera's viewport rect, which
        /// can cover only part of the screen.
        /// </summary>
        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The aspect here always comes from the full screen size; Unity uses the camera's own
            // aspect and pixel rect.
            float aspect = (float)Screen.width / Screen.height;
            float x = position.x / Screen.width * 2f - 1f, y = position.y / Screen.height * 2f - 1f;
            if (orthographic) {
                Vector3 o = new Vector3(x * orthographicSize * aspect, y * orthographicSize, nearClipPlane);
                return new Ray(transform.position + transform.rotation * o, transform.rotation * Vector3.forward);
            }
            float t = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            Vector3 d = new Vector3(x * t * aspect, y * t, 1f);
            return new Ray(transform.position + transform.rotation * (d * nearClipPlane), transform.rotation * d);
        }
    }
}
