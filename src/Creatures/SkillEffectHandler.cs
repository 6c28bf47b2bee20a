using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Skill effects and the marks that show a skill's range on the board.
    /// </summary>
    public class SkillEffectHandler : MonoBehaviour
    {
        /// <summary>
        /// Where the effects of a wide random skill land.
        /// </summary>
        public List<Vector3> posArray = new List<Vector3>();

        public Transform skillMarkRoot;
        public Transform skillMarkRootcharging;

        void Awake()
        {
            skillMarkRoot = new GameObject("SkillMarkRoot").transform;
            skillMarkRoot.parent = transform;
            skillMarkRootcharging = new GameObject("SkillMarkRootCharging").transform;
            skillMarkRootcharging.parent = transform;
        }

        public SkillRangeMark ShowSkillTargetMark(Tile tile, Transform parent, bool isEnemy)
        {
            SkillRangeMark mark = CreateMark(tile, parent, "SkillTargetMark");
            mark._isTarget = true;
            mark._isEnemy = isEnemy;
            return mark;
        }

        public SkillRangeMark ShowSkillRangeMark(Tile tile, Transform parent)
        {
            return CreateMark(tile, parent, "SkillRangeMark");
        }

        /// <summary>
        /// Without a parent the mark goes under skillMarkRoot.
        /// </summary>
        SkillRangeMark CreateMark(Tile tile, Transform parent, string name)
        {
            GameObject markObject = new GameObject(name);
            markObject.transform.parent = (parent != null) ? parent : skillMarkRoot;
            markObject.transform.position = tile.transform.position;
            SkillRangeMark mark = markObject.AddComponent<SkillRangeMark>();
            mark._tileId = tile._tileId;
            return mark;
        }
    }
}
