// Stand-in for the Unity engine's Object: name, destroyed objects equal null, Destroy, Instantiate (clones a
// hierarchy, copying saved fields and pointing inner references at the copy), FindObject(s)OfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string objName = "";
        internal bool destroyed;

        public Object() { }

        public virtual string name { get { return objName; } set { objName = value; } }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (t > 0f) Host.delayed.Add((obj, Time.now + t));
            else Host.destroyQueue.Add(obj);
        }
        public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            // This sets keep on any GameObject, even one with a parent. Unity applies
            // DontDestroyOnLoad only to root GameObjects, or to components on them, and for others
            // it only logs a warning.
            if (!ReferenceEquals(g, null)) g.keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject g in Host.objects.ToArray()) {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) found.Add(g);
                foreach (Component c in g.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }

        public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

        static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            Dictionary<object, object> seen = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (ReferenceEquals(src, null)) {
                Object copy = (Object)CopyValue(original, seen, null, true, true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(src, null, map);
            foreach (KeyValuePair<Object, Object> kv in map) {
                if (!(kv.Key is Component c) || c is Transform) continue;
                CopyFields(c, kv.Value, map, IsEngine(c.GetType()));
                if (c is Behaviour b) ((Behaviour)kv.Value).enabledFlag = b.enabledFlag;
            }
            root.name = src.name + "(Clone)";
            Transform t = root.transform, s = src.transform;
            t.localPosition = place ? position : s.position;
            t.localRotation = place ? rotation : s.rotation;
            if (!root.isAsset && root.activeSelf) Host.Activate(root);
            return original is GameObject ? root : map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(src.name);
            g.activeSelfFlag = src.activeSelfFlag;
            g.tag = src.tag;
            g.layer = src.layer;
            map[src] = g;
            Transform t = g.transform, s = src.transform;
            map[s] = t;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            t.localPosition = s.localPosition;
            t.localRotation = s.localRotation;
            t.localScale = s.localScale;
            foreach (Component c in src.components)
                if (!(c is Transform)) map[c] = g.AddRaw(c.GetType());
            foreach (Transform child in s.children) CloneTree(child.gameObject, t, map);
            return g;
        }

        internal static bool IsEngine(Type t) { return t.Assembly == typeof(Object).Assembly; }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, bool engine)
        {
            // One seen table serves all of a component's fields, so two saved fields that point at
            // the same plain class object still share one copy. Unity's serializer, without
            // SerializeReference, gives each field its own copy.
            Dictionary<object, object> seen = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            for (Type t = src.GetType(); t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                 && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engine || Saved(f)) f.SetValue(dst, CopyValue(f.GetValue(src), seen, map, engine, false));
        }

        static bool Saved(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Savable(f.FieldType);
        }

        static bool Savable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Savable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Savable(t.GetGenericArguments()[0]);
            if (IsEngine(t)) return !typeof(Delegate).IsAssignableFrom(t);
            string ns = t.Namespace ?? "";
            return t.IsSerializable && !t.IsAbstract && !ns.StartsWith("System") && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object CopyValue(object v, Dictionary<object, object> seen, Dictionary<Object, Object> map, bool engine, bool top)
        {
            // A null field stays null in the copy. Unity's serializer instead gives a null
            // serializable class, array or List field an empty instance.
            if (v == null || v is string || v is Delegate) return v;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || t.IsValueType && IsEngine(t)) return v;
            if (!top && v is Object o) return map != null && map.TryGetValue(o, out Object m) ? m : o;
            if (seen.TryGetValue(v, out object done)) return done;
            if (v is Array a) {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                seen[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), seen, map, engine, false), i);
                return na;
            }
            if (!t.IsValueType && (t.Namespace ?? "").StartsWith("System")) {
                if (!(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) || engine && v is ICollection)) return v;
                object nc = Activator.CreateInstance(t);
                seen[v] = nc;
                if (v is IDictionary d) foreach (DictionaryEntry e in d)
                        ((IDictionary)nc)[CopyValue(e.Key, seen, map, engine, false)] = CopyValue(e.Value, seen, map, engine, false);
                else if (v is IList l) foreach (object e in l) ((IList)nc).Add(CopyValue(e, seen, map, engine, false));
                else return v;
                return nc;
            }
            bool all = engine || IsEngine(t);
            object n = t.IsValueType ? v : all || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) == null
                ? RuntimeHelpers.GetUninitializedObject(t) : Activator.CreateInstance(t, true);
            if (!t.IsValueType) seen[v] = n;
            for (Type bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (all || Saved(f)) f.SetValue(n, CopyValue(f.GetValue(v), seen, map, all, false));
            if (n is Object no) no.destroyed = false;
            return n;
        }
    }
}
