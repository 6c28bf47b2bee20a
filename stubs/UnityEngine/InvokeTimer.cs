// Stand-in for Unity's Invoke timers: a method of a MonoBehaviour to call by name after a delay, once (the engine's part of MonoBehaviour.Invoke).
namespace UnityEngine
{
    internal sealed class InvokeTimer
    {
        internal readonly MonoBehaviour _owner;
        internal readonly string _methodName;
        internal readonly int _createdFrame;
        internal double _due;
        internal bool _cancelled;

        internal InvokeTimer(MonoBehaviour owner, string methodName, float time)
        {
            _owner = owner;
            _methodName = methodName;
            _createdFrame = Time.frameCount;
            _due = Time._time + time;
        }
    }
}
