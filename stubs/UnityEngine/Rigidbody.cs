// Stand-in for the Unity engine's Rigidbody: forces change its velocity, each frame it moves (with gravity) until
// its collider meets another one; the first meeting of two colliders sends OnCollisionEnter / OnTriggerEnter to both.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;
        public bool freezeRotation;

        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode) {
                case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
        /// <summary>
        /// The position is ignored: no torque is added, unlike Unity.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) { AddForce(force, mode); }

        internal override void EngineUpdate()
        {
            // Moves by the frame's deltaTime here, while Unity steps physics at fixedDeltaTime.
            float dt = Time.deltaTime;
            if (isKinematic || dt <= 0f) return;
            if (useGravity) velocity += Physics.gravity * dt;
            Vector3 step = velocity * dt;
            Collider own = GetComponent<Collider>();
            if (own == null || !own.enabled) { transform.position += step; return; }
            touching.RemoveWhere(p => p.Item1 == null || p.Item2 == null);
            Vector3 e = own.bounds.extents;
            int n = Math.Min(100, Math.Max(1, (int)Math.Ceiling(step.magnitude / Math.Max(0.01f, Math.Min(e.x, Math.Min(e.y, e.z))))));
            for (int i = 0; i < n; i++) {
                Vector3 prev = transform.position;
                transform.position = prev + step / n;
                Bounds b = own.bounds;
                bool blocked = false;
                foreach (Collider c in Physics.Colliders(-1)) {
                    if (c == own || c.attachedRigidbody == this || !b.Intersects(c.bounds)) continue;
                    bool trigger = own.isTrigger || c.isTrigger;
                    blocked |= !trigger;
                    // A pair leaves touching only when a collider is null, so Enter fires once per
                    // pair, not again after they part as in Unity; no Exit or Stay is sent.
                    if (touching.Contains((c, own)) || !touching.Add((own, c))) continue;
                    if (trigger) {
                        own.gameObject.SendMessage("OnTriggerEnter", c, SendMessageOptions.DontRequireReceiver);
                        c.gameObject.SendMessage("OnTriggerEnter", own, SendMessageOptions.DontRequireReceiver);
                    } else {
                        own.gameObject.SendMessage("OnCollisionEnter", new Collision(c), SendMessageOptions.DontRequireReceiver);
                        c.gameObject.SendMessage("OnCollisionEnter", new Collision(own), SendMessageOptions.DontRequireReceiver);
                    }
                }
                if (blocked) { transform.position = prev; velocity = Vector3.zero; break; }
            }
        }
    }
}
