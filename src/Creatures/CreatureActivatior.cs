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
        private AttackArrow _attackArrow = new AttackArrow();
        private bool _isActiveHPGauge = true;
        private bool _isOpenTalkBox;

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

        public AttackArrow GetAttackArrow()
        {
            return _attackArrow;
        }

        public void SetActiveHPGauge(bool isActive)
        {
            _isActiveHPGauge = isActive;
        }

        public void CloseAllTalkBox()
        {
            _isOpenTalkBox = false;
        }

        /// <summary>
        /// Puts it on the tile, keeping its footprint: a big boss takes the 2x2 block whose
        /// top-left tile it is.
        /// </summary>
        public void SetTileIndex(int tileId)
        {
            if (IsBigBoss())
            {
                int xCount = GameHandler.data.tileXCount;
                _creatureGameData.tileIndexArray = new int[] { tileId, tileId + 1, tileId + xCount, tileId + xCount + 1 };
            }
            else
            {
                _creatureGameData.tileIndexArray = new int[] { tileId };
            }
        }

        /// <summary>
        /// Draws it on the sorting layer, over the board, until UpdateSortingLayer.
        /// </summary>
        public void ForceSetSortingLayer(string sortingLayerName)
        {
            foreach (Renderer childRenderer in GetComponentsInChildren<Renderer>(true))
            {
                childRenderer.sortingLayerName = sortingLayerName;
            }
        }

        /// <summary>
        /// Draws it on the board's layer again.
        /// </summary>
        public void UpdateSortingLayer()
        {
            ForceSetSortingLayer("Default");
        }

        /// <summary>
        /// Particles keep their size when an object is scaled, so its effects are scaled with it.
        /// </summary>
        public void UpdateChildParticleScale()
        {
            foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>(true))
            {
                particle.transform.localScale = transform.localScale;
            }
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
