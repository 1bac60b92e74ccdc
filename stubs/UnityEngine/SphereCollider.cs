// Stand-in for the Unity engine's SphereCollider: a sphere (center, radius) scaled by its transform's largest scale.
using System;

namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        float WorldRadius {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }

        /// <summary>
        /// Internal here, so scripts cannot read it, unlike Unity, where Collider.bounds is public.
        /// </summary>
        internal override Bounds bounds { get { float r = WorldRadius * 2f; return new Bounds(WorldCenter, new Vector3(r, r, r)); } }

        internal override bool Cast(Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 c = WorldCenter, oc = ray.origin - c;
            float r = WorldRadius, b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r;
            if (q <= 0f) return false;
            float disc = b * b - q;
            if (disc < 0f) return false;
            float t = -b - (float)Math.Sqrt(disc);
            if (t < 0f || t > maxDistance) return false;
            hit.point = ray.GetPoint(t);
            hit.distance = t;
            hit.collider = this;
            return true;
        }
    }
}
