// Stand-in for the Unity engine's Camera: keeps its settings and does the screen/world maths; draws nothing.
using System;
using System.Collections.Generic;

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
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public static Camera main {
            get {
                foreach (Camera c in allCameras) if (c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }
        public static Camera[] allCameras {
            get {
                List<Camera> list = new List<Camera>();
                foreach (Object o in Object.FindObjectsOfType(typeof(Camera))) {
                    Camera c = (Camera)o;
                    if (c.enabled && c.gameObject.activeInHierarchy) list.Add(c);
                }
                return list.ToArray();
            }
        }

        public float aspect { get { return pixelRect.width / pixelRect.height; } }
        public Rect pixelRect {
            get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
            set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }
        public float pixelWidth { get { return pixelRect.width; } }
        public float pixelHeight { get { return pixelRect.height; } }

        Vector3 Extent(float z) {
            if (orthographic) return new Vector3(orthographicSize * aspect, orthographicSize, 1f);
            float t = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0) * z;
            return new Vector3(t * aspect, t, 1f);
        }
        Vector3 ViewportToLocal(Vector3 v) {
            Vector3 e = Extent(v.z);
            return new Vector3((v.x * 2f - 1f) * e.x, (v.y * 2f - 1f) * e.y, v.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) {
            Rect r = pixelRect;
            return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 p) {
            Rect r = pixelRect;
            return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v) { return transform.position + transform.rotation * ViewportToLocal(v); }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
        public Vector3 WorldToViewportPoint(Vector3 p) {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            Vector3 e = Extent(l.z);
            return new Vector3((l.x / e.x + 1f) * 0.5f, (l.y / e.y + 1f) * 0.5f, l.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
        public Ray ViewportPointToRay(Vector3 v) {
            v.z = nearClipPlane;
            Vector3 o = ViewportToWorldPoint(v);
            return new Ray(o, orthographic ? transform.rotation * Vector3.forward : o - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(ScreenToViewportPoint(p)); }
    }
}
