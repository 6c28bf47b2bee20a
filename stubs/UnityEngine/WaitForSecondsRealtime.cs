// Stand-in for Unity's WaitForSecondsRealtime: a coroutine waits this many seconds of unscaled time.
namespace UnityEngine
{
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        double _waitUntil = -1;

        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (_waitUntil < 0) _waitUntil = Time._unscaledTime + waitTime;
                if (Time._unscaledTime + 1e-6 < _waitUntil) return true;
                _waitUntil = -1;
                return false;
            }
        }
    }
}
