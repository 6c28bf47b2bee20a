// Stand-in for Unity's AsyncOperation: what Resources.UnloadUnusedAssets returns; already done, a coroutine yielding it waits one frame.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }

        public float progress { get { return 1f; } }
    }
}
