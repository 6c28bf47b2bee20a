using System;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Sizes of the creatures' presentation, set on the direction component.
    /// </summary>
    [Serializable]
    public class DirectionCreatureValue
    {
        public Vector2 _bigBossScale = new Vector2(2f, 2f);   // 거대보스는 2x2 타일
    }
}
