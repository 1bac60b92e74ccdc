// Stand-in for the Unity engine's MonoBehaviour: a script whose messages (Awake, Start, Update...) the player loop
// finds by name; coroutines and Invoke timers run on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;
        static readonly Dictionary<(Type, string), MethodInfo[]> found = new Dictionary<(Type, string), MethodInfo[]>();

        internal static MethodInfo Method(Type type, string name, bool hasArg, object arg)
        {
            MethodInfo[] all;
            lock (found) {
                if (!found.TryGetValue((type, name), out all)) {
                    List<MethodInfo> list = new List<MethodInfo>();
                    for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
                    found[(type, name)] = all = list.ToArray();
                }
            }
            if (hasArg)
                foreach (MethodInfo m in all) {
                    ParameterInfo[] p = m.GetParameters();
                    if (p.Length == 1 && (arg == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(arg))) return m;
                }
            foreach (MethodInfo m in all) if (m.GetParameters().Length == 0) return m;
            return all.Length > 0 ? all[0] : null;
        }

        internal object Call(MethodInfo m, object arg)
        {
            try {
                return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { arg }, null);
            } catch (Exception e) {
                Host.Report(e, GetType().Name + "." + m.Name);
                return null;
            }
        }

        internal bool Message(string name, bool hasArg = false, object arg = null)
        {
            MethodInfo m = Method(GetType(), name, hasArg, arg);
            if (m == null) return false;
            object r = Call(m, arg);
            if (r is IEnumerator e && m.ReturnType == typeof(IEnumerator)) Host.StartRoutine(this, e, null, m.Name);
            return true;
        }

        internal void Wake()
        {
            if (!awoken) { awoken = true; Message("Awake"); }
            if (enabledFlag && !destroyed && go.activeInHierarchy) Enable();
        }
        internal void Enable() { if (!onEnabled) { onEnabled = true; Message("OnEnable"); } }
        internal void Disable() { if (onEnabled) { onEnabled = false; Message("OnDisable"); } }

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartRoutine(this, routine, null, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Method(GetType(), methodName, value != null, value);
            if (m == null || m.ReturnType != typeof(IEnumerator)) {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            // On an inactive object Unity logs that the coroutine couldn't be started and returns
            // null. This stub does not call the method, but it still hands Host.StartRoutine a
            // null routine under the method's name.
            if (!go.activeInHierarchy) return Host.StartRoutine(this, null, methodName, methodName);
            IEnumerator e = Call(m, value) as IEnumerator;
            return e == null ? null : Host.StartRoutine(this, e, methodName, methodName);
        }
        public void StopCoroutine(string methodName) { Host.StopRoutines(this, methodName, null); }
        public void StopAllCoroutines() { Host.StopRoutines(this, null, null); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (Method(GetType(), methodName, false, null) == null)
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
            else Host.invokes.Add((this, methodName, Time.now + time, repeatRate, ++Host.invokeIds));
        }
    }
}
