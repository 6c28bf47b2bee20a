// Stand-in for Unity's Animator: keeps the parameters and the state it is told to play; nothing animates.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

        public float speed { get; set; } = 1f;

        public void SetTrigger(string name) { _parameters[name] = true; }

        public void SetBool(string name, bool value) { _parameters[name] = value; }

        public bool GetBool(string name) { return Get(name, false); }

        public void SetInteger(string name, int value) { _parameters[name] = value; }

        public int GetInteger(string name) { return Get(name, 0); }

        public void SetFloat(string name, float value) { _parameters[name] = value; }

        public float GetFloat(string name) { return Get(name, 0f); }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }

        public void Play(string stateName, int layer, float normalizedTime) { _parameters["@state"] = stateName; }

        T Get<T>(string name, T fallback)
        {
            object v;
            return _parameters.TryGetValue(name, out v) && v is T ? (T)v : fallback;
        }
    }
}
