// Stand-in for the Unity engine's GameObject: components, active state, tag, layer, Find, messages by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true, isAsset, keep;
        readonly Transform t;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            isAsset = Host.assetMode > 0;
            t = (Transform)AddRaw(typeof(Transform));
            if (!isAsset) Host.objects.Add(this);
        }

        public Transform transform { get { return t; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is kept as a tag here; Unity throws when a tag that is not defined in the tag
        /// manager is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept here; Unity rejects a layer outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy { get { return activeSelfFlag && (t.parentT is null || t.parentT.go.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            if (isAsset || destroyed) return;
            if (!was && activeInHierarchy) Host.Activate(this);
            else if (was && !activeInHierarchy) Host.Deactivate(this);
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        internal Component AddRaw(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (need != null && GetComponent(need) is null) AddComponent(need);
            Component c = AddRaw(componentType);
            if (c is MonoBehaviour m && Host.Live(this)) m.Wake();
            return c;
        }
        public Component AddComponent(string className)
        {
            Type type = Host.FindType(className);
            if (type != null) return AddComponent(type);
            Debug.LogError("Can't add component because class '" + className + "' doesn't exist!");
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components) if (c is T r) return r;
            return null;
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            Type ty = Host.FindType(type);
            return ty == null ? null : GetComponent(ty);
        }
        public T[] GetComponents<T>() where T : Component { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c); }
        public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }

        public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }
        public Component GetComponentInChildren(Type type)
        {
            if (!activeInHierarchy) return null;
            Component c = GetComponent(type);
            if (!(c is null)) return c;
            foreach (Transform child in t.children)
                if (!((c = child.go.GetComponentInChildren(type)) is null)) return c;
            return null;
        }
        public T GetComponentInParent<T>() where T : Component { return (T)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            for (Transform p = t; !(p is null); p = p.parentT)
                if (p.go.activeInHierarchy && p.go.GetComponent(type) is Component c) return c;
            return null;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> list = new List<Component>();
            Collect(type, includeInactive, list);
            return list.ToArray();
        }
        void Collect(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components) if (type.IsInstanceOfType(c)) list.Add(c);
            foreach (Transform child in t.children) child.go.Collect(type, includeInactive, list);
        }

        bool Deliver(string methodName, bool hasArg, object value)
        {
            if (!activeInHierarchy) return false;
            bool got = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed) got |= m.Message(methodName, hasArg, value);
            return got;
        }
        static void Require(bool got, string methodName, SendMessageOptions options)
        {
            if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessage(string methodName) { Require(Deliver(methodName, false, null), methodName, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Require(Deliver(methodName, true, value), methodName, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { Require(Deliver(methodName, false, null), methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Require(Deliver(methodName, true, value), methodName, options); }

        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            foreach (GameObject g in Host.objects) {
                if (g.destroyed || !g.activeInHierarchy) continue;
                Transform p = g.t;
                int i = parts.Length - 1;
                for (; i >= 0 && !(p is null) && p.go.name == parts[i]; i--) p = p.parentT;
                if (i < 0 && (!rooted || p is null)) return g;
            }
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.objects.FindAll(g => !g.destroyed && g.activeInHierarchy && g.tag == tag).ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject g = new GameObject(type.ToString());
            g.AddComponent<MeshFilter>();
            g.AddComponent<MeshRenderer>();
            g.AddComponent(type == PrimitiveType.Sphere ? "SphereCollider" : type == PrimitiveType.Cube ? "BoxCollider"
                : type == PrimitiveType.Plane || type == PrimitiveType.Quad ? "MeshCollider" : "CapsuleCollider");
            return g;
        }
    }
}
