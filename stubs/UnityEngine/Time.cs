// Stand-in for Unity's Time: the frame loop's clock, advanced one fixed frame per Engine.Step.
namespace UnityEngine
{
    public static class Time
    {
        internal static double _time;
        static float _deltaTime;
        static float _unscaledDeltaTime;
        static float _timeScale = 1f;
        static int _frameCount;

        /// <summary>Scaled game time at the start of this frame.</summary>
        public static float time { get { return (float)_time; } }

        public static float deltaTime { get { return _deltaTime; } }

        public static float unscaledDeltaTime { get { return _unscaledDeltaTime; } }

        public static float timeScale
        {
            get { return _timeScale; }
            set { _timeScale = value < 0f ? 0f : value; }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static int frameCount { get { return _frameCount; } }

        /// <summary>
        /// This clock moves only by the frame time passed in, not by measured wall-clock time as in
        /// Unity. For example, 0.02 at timeScale 0.5 gives deltaTime 0.01 and unscaledDeltaTime
        /// 0.02.
        /// </summary>
        internal static void Advance(float frameTime)
        {
            _frameCount++;
            _unscaledDeltaTime = frameTime;
            _deltaTime = frameTime * _timeScale;
            _time += (double)frameTime * _timeScale;
        }

        internal static void Reset()
        {
            _time = 0;
            _deltaTime = 0f;
            _unscaledDeltaTime = 0f;
            _timeScale = 1f;
            _frameCount = 0;
            fixedDeltaTime = 0.02f;
        }
    }
}
