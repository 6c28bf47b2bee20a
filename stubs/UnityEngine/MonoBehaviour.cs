// Stand-in for Unity's MonoBehaviour: a script component whose messages (Awake, Start, Update, ...) the engine calls by name, with coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool _awoken;
        internal bool _started;

        #region Coroutines
        public Coroutine StartCoroutine(IEnumerator routine)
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
            Coroutine c = new Coroutine(this, routine);
            Engine.AddCoroutine(c);
            c.Resume();
            return c;
        }
        #endregion
    }
}
