// Stand-in for Unity's YieldInstruction: the base of the things a coroutine yields to wait.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
