// Stand-in for the Unity engine's BoxCollider: a box (center, size) turned and scaled with its transform.
using System;

namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override Bounds bounds {
            get {
                Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
                Vector3 h = size * 0.5f;
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z)));
                return b;
            }
        }

        internal override bool Cast(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 s = transform.lossyScale;
            if (s.x == 0f || s.y == 0f || s.z == 0f) return false;
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 o = inv * (ray.origin - transform.position), d = inv * ray.direction;
            o = new Vector3(o.x / s.x, o.y / s.y, o.z / s.z) - center;
            d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            float tin = float.NegativeInfinity, tout = float.PositiveInfinity;
            for (int i = 0; i < 3; i++) {
                float h = Math.Abs(size[i]) * 0.5f;
                if (d[i] == 0f) {
                    if (o[i] < -h || o[i] > h) return false;
                    continue;
                }
                float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                tin = Math.Max(tin, t1);
                tout = Math.Min(tout, t2);
                if (tin > tout) return false;
            }
            if (tin < 0f || tin > maxDistance) return false;
            // Only point, distance and collider are filled in here; Unity also gives the surface
            // normal of the face that was hit.
            hit.point = ray.GetPoint(tin);
            hit.distance = tin;
            hit.collider = this;
            return true;
        }
    }
}
