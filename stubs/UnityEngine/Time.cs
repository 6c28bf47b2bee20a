// Stand-in for Unity's Time: the frame loop's clock, advanced one fixed frame per Engine.Step.
namespace UnityEngine
{
    public static class Time
    {
        static float _deltaTime;
        static int _frameCount;

        public static float deltaTime { get { return _deltaTime; } }

        public static int frameCount { get { return _frameCount; } }

        internal static void Advance(float frameTime)
        {
            _frameCount++;
            _deltaTime = frameTime;
        }

        internal static void Reset()
        {
            _deltaTime = 0f;
            _frameCount = 0;
        }
    }
}
