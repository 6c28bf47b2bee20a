// Stand-in for Unity's Coroutine: a running coroutine of a MonoBehaviour, stepped by the frame loop (Engine).
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour _owner;
        readonly IEnumerator _routine;
        internal bool _done;

        // What it waits for: the frame after the one it yielded in.
        int _yieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _routine = routine;
        }

        /// <summary>Ready to go on in the frame's coroutine phase.</summary>
        internal bool IsReady()
        {
            if (_done) return false;
            return Time.frameCount > _yieldFrame;
        }

        internal void Stop()
        {
            _done = true;
        }

        /// <summary>Runs the coroutine on to its next yield (null: the next frame), or to its end.</summary>
        internal void Resume()
        {
            if (Object.IsNull(_owner) || !_owner.gameObject.activeInHierarchy)
            {
                Stop();
                return;
            }
            bool moved;
            try
            {
                moved = _routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e, _owner);
                Stop();
                return;
            }
            if (!moved) Stop();
            else _yieldFrame = Time.frameCount;
        }
    }
}
