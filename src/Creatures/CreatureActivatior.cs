using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A creature on the dungeon board: its battle data, its skill and what it may do this turn.
    /// </summary>
    public class CreatureActivatior : MonoBehaviour
    {
        private CreatureGameData _creatureGameData = new CreatureGameData();
        private CreatureSkill _creatureSkill = new CreatureSkill();
        private bool _isKnockback;
        private Situation _situation = Situation.None;

        /// <summary>
        /// True while it is being pushed to another tile; it can be neither targeted nor moved.
        /// </summary>
        public bool isKnockback
        {
            get { return _isKnockback; }
            set { _isKnockback = value; }
        }

        public Situation situation
        {
            get { return _situation; }
            set { _situation = value; }
        }

        public CreatureGameData GetCreatureGameData()
        {
            return _creatureGameData;
        }

        public CreatureSkill GetCreatureskill()
        {
            return _creatureSkill;
        }

        public int GetCreatureHp()
        {
            return _creatureGameData.hp;
        }

        /// <summary>
        /// A big boss stands on a 2x2 block of tiles.
        /// </summary>
        public bool IsBigBoss()
        {
            return _creatureGameData.tileIndexArray.Length == 4;
        }

        public bool IsMoveableSituation()
        {
            return !_isKnockback;
        }

        public bool IsUsableSkillSituation()
        {
            return !_isKnockback && _creatureSkill.IsFullEnergy();
        }

        /// <summary>
        /// Counts the empty tiles next to it, in the eight directions.
        /// </summary>
        public int FindMoveableTiles()
        {
            int count = 0;
            int curTileId = _creatureGameData.tileIndexArray[0];
            for (AttackDir dir = AttackDir.TopLeft; dir < AttackDir.Start; ++dir)
            {
                int tileId = GameHandler.skill.GetTileIdByAttackDir(dir, curTileId, GameHandler.data.tileXCount);
                if (TileHandler.VerifySkillTargetTileId(dir, curTileId, tileId) && GameHandler.dungeon.IsEmptyTile(tileId))
                    ++count;
            }
            return count;
        }
    }
}
