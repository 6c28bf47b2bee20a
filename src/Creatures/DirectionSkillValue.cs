using System;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Timings and colours of the skill presentation, set on the direction component.
    /// </summary>
    [Serializable]
    public class DirectionSkillValue
    {
        public float _skillSerialDelay = 0.2f;      // 연속 이펙트 사이 간격
        public float _knockbackTime = 0.5f;         // 넉백 이동 시간
        public Color _fieldSkillMarkColor = Color.white;
    }
}
