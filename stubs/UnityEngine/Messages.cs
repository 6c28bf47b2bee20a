// Stand-in for Unity's script messaging: finds a MonoBehaviour's message methods by name (public or private) and calls them, logging what they throw.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<(Type, string), MethodInfo[]> _byName = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>The instance methods of that name on the type and its bases below MonoBehaviour, most derived first.</summary>
        static MethodInfo[] Methods(Type type, string name)
        {
            (Type, string) key = (type, name);
            MethodInfo[] found;
            lock (_byName)
            {
                if (_byName.TryGetValue(key, out found)) return found;
            }
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
            }
            found = list.ToArray();
            lock (_byName) { _byName[key] = found; }
            return found;
        }

        /// <summary>The method that receives a message: with a value, one taking it (or none); without, one taking none (or one).</summary>
        internal static MethodInfo FindReceiver(Type type, string name, object value, bool hasValue)
        {
            MethodInfo[] methods = Methods(type, name);
            if (hasValue && value != null)
            {
                foreach (MethodInfo m in methods)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(value)) return m;
                }
            }
            foreach (MethodInfo m in methods)
                if (m.GetParameters().Length == 0) return m;
            if (!hasValue || value == null)
            {
                foreach (MethodInfo m in methods)
                {
                    Type p = m.GetParameters()[0].ParameterType;
                    if (!p.IsValueType || Nullable.GetUnderlyingType(p) != null) return m;
                }
            }
            return null;
        }

        /// <summary>Calls the method with the value if it takes one; an exception is logged, as Unity does, and the result is then null.</summary>
        internal static object Invoke(MonoBehaviour target, MethodInfo method, object value)
        {
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, target);
                return null;
            }
        }

        /// <summary>Sends an engine message (Awake, Start, Update, ...) to a method of that name taking nothing; returns what it returns.</summary>
        internal static object Send(MonoBehaviour target, string name)
        {
            MethodInfo m = FindReceiver(target.GetType(), name, null, false);
            if (m == null || m.GetParameters().Length != 0) return null;
            return Invoke(target, m, null);
        }

        /// <summary>Sends a message that may take a value (SendMessage, OnApplicationPause); a method returning IEnumerator runs as a coroutine.</summary>
        internal static bool Send(MonoBehaviour target, string name, object value, bool hasValue)
        {
            MethodInfo m = FindReceiver(target.GetType(), name, value, hasValue);
            if (m == null) return false;
            object result = Invoke(target, m, value);
            IEnumerator routine = result as IEnumerator;
            if (routine != null && !Object.IsNull(target) && target.gameObject.activeInHierarchy)
                target.StartCoroutine(routine, null);
            return true;
        }

        /// <summary>GameObject.SendMessage: the method on every script of an active object.</summary>
        internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            bool received = false;
            if (go.activeInHierarchy)
            {
                foreach (Component c in go._components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb == null || mb._destroyed) continue;
                    if (Send(mb, name, value, hasValue)) received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!", go);
        }
    }
}
