using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Plays back a recorded battle.
    /// </summary>
    public class ReplayHandler : MonoBehaviour
    {
        public ReplayData currentReplay = new ReplayData();
    }
}
