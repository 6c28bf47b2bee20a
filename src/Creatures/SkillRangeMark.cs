using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A mark on a tile that a skill covers: a target mark where it takes effect, a range mark
    /// elsewhere.
    /// </summary>
    public class SkillRangeMark : MonoBehaviour
    {
        public int _tileId;
        public bool _isTarget;
        public bool _isEnemy;
    }
}
