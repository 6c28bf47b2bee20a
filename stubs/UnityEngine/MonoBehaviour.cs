// Stand-in for Unity's MonoBehaviour: a script component whose messages (Awake, Start, Update, ...) the engine calls by name, with coroutines and Invoke timers.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _started;
        /// <summary>OnEnable has run and OnDisable has not run since.</summary>
        internal bool _enabledState;

        internal override void OnEnabledChanged()
        {
            if (_destroyed || !_awoken || (object)_gameObject == null || !_gameObject.activeInHierarchy) return;
            if (_enabled && !_enabledState)
            {
                _enabledState = true;
                Messages.Send(this, "OnEnable");
            }
            else if (!_enabled && _enabledState)
            {
                _enabledState = false;
                Messages.Send(this, "OnDisable");
            }
        }

        #region Coroutines
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null, false);
        }

        Coroutine StartCoroutine(string methodName, object value, bool hasValue)
        {
            MethodInfo method = Messages.FindReceiver(GetType(), methodName, value, hasValue);
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)Messages.Invoke(this, method, value);
            if (routine == null) return null;
            return StartCoroutine(routine, methodName);
        }

        internal Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: the routine is null.");
                return null;
            }
            if ((object)_gameObject == null || !_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, methodName);
            Engine.AddCoroutine(c);
            c.Resume();
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && ReferenceEquals(routine._owner, this)) routine.Stop();
        }

        /// <summary>Stops the coroutines started by this method name (as in Unity, not those started by enumerator).</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.CoroutinesOf(this))
                if (c._methodName == methodName) c.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.CoroutinesOf(this)) c.Stop();
        }
        #endregion

        #region Invoke
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(new InvokeTimer(this, methodName, time));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvokes(this, methodName);
        }
        #endregion
    }
}
