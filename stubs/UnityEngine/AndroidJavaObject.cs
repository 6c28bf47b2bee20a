// Stand-in for Unity's AndroidJavaObject, AndroidJavaClass and AndroidJavaRunnable: Java objects with no Java behind them; each
// records the calls made on it, and a static field read through one is an object of its own, kept for the next read
// (UnityPlayer.currentActivity is the game's activity, the publisher's in a PG build, whose sign-in calls stubs/PG answers).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        static readonly Dictionary<string, AndroidJavaObject> _staticFields = new Dictionary<string, AndroidJavaObject>();

        readonly string _className;

        /// <summary>Each call made on the object, as "method(arg, ...)", in order.</summary>
        public readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            _className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Record(methodName, args);
            if (_className == "com.unity3d.player.UnityPlayer.currentActivity")
                YcActivity.Answer(methodName);
        }

        /// <summary>Java answers nothing here: the default of T.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            return default(T);
        }

        /// <summary>A static field holding an object (the only kind read here).</summary>
        public T GetStatic<T>(string fieldName)
        {
            string key = _className + "." + fieldName;
            AndroidJavaObject value;
            if (!_staticFields.TryGetValue(key, out value))
                _staticFields[key] = value = new AndroidJavaObject(key);
            return (T)(object)value;
        }

        /// <summary>Releases the reference only; the Java object lives on.</summary>
        public void Dispose()
        {
        }

        void Record(string methodName, object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Debug.Log("AndroidJavaObject> " + _className + "." + call);
        }
    }

    /// <summary>A Java class, whose static members are reached as an object's.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }
    }

    /// <summary>Code handed to Java to run.</summary>
    public delegate void AndroidJavaRunnable();
}
