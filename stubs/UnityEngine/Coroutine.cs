// Stand-in for Unity's Coroutine: a running coroutine of a MonoBehaviour, stepped by the frame loop (Engine).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour _owner;
        /// <summary>The enumerator it was started with, for StopCoroutine(IEnumerator).</summary>
        internal readonly IEnumerator _routine;
        /// <summary>The method name when started by name, for StopCoroutine(string).</summary>
        internal readonly string _methodName;
        /// <summary>The started enumerator, then the nested enumerators it yielded, innermost on top.</summary>
        readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal bool _done;

        // What it waits for.
        int _yieldFrame;
        double _resumeAt = double.NaN;
        internal bool _waitEndOfFrame;
        internal Coroutine _waitingFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            _owner = owner;
            _routine = routine;
            _methodName = methodName;
            _stack.Push(routine);
        }

        /// <summary>Ready to go on in the frame's coroutine phase.</summary>
        internal bool IsReady()
        {
            if (_done || _waitEndOfFrame) return false;
            if ((object)_waitingFor != null) return _waitingFor._done;
            if (Time.frameCount <= _yieldFrame) return false;
            if (!double.IsNaN(_resumeAt)) return Time._time + 1e-6 >= _resumeAt;
            return true;
        }

        internal void Stop()
        {
            if (_done) return;
            _done = true;
            _stack.Clear();
        }

        /// <summary>Runs the coroutine on to its next wait, or to its end.</summary>
        internal void Resume()
        {
            _waitingFor = null;
            _resumeAt = double.NaN;
            _waitEndOfFrame = false;
            while (!_done)
            {
                if (Object.IsNull(_owner) || !_owner.gameObject.activeInHierarchy)
                {
                    Stop();
                    return;
                }
                if (_stack.Count == 0)
                {
                    Finish();
                    return;
                }
                IEnumerator top = _stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, _owner);
                    Finish();
                    return;
                }
                if (_done) return;
                if (!moved)
                {
                    _stack.Pop();
                    continue;
                }
                if (Wait(top.Current)) return;
            }
        }

        /// <summary>Sets up the wait for what was yielded; false when a nested enumerator was pushed to run at once.</summary>
        bool Wait(object yielded)
        {
            _yieldFrame = Time.frameCount;
            if (yielded is WaitForSeconds)
            {
                _resumeAt = Time._time + ((WaitForSeconds)yielded)._seconds;
                return true;
            }
            if (yielded is WaitForEndOfFrame)
            {
                _waitEndOfFrame = true;
                return true;
            }
            if (yielded is Coroutine)
            {
                Coroutine other = (Coroutine)yielded;
                if (!other._done && !ReferenceEquals(other, this)) _waitingFor = other;
                return true;
            }
            if (yielded is IEnumerator)
            {
                _stack.Push((IEnumerator)yielded);
                return false;
            }
            return true;
        }

        void Finish()
        {
            _done = true;
            _stack.Clear();
            foreach (Coroutine waiter in Engine.WaitersOf(this)) waiter.Resume();
        }
    }
}
