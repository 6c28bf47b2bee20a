/*
 * Plain value types that pair a creature with a tile id, one of them also carrying a damage
 * amount.
 */
using UnityEngine;

namespace Creatures
{
    public struct AIResult
    {
        public CreatureActivatior _creature;
        public int _tileId;
        public AIResult(CreatureActivatior creature, int tileID)
        {
            _creature = creature;
            _tileId = tileID;
        }
    }

    public struct TileInfoDamage
    {
        public CreatureActivatior _creature;
        public int _tileId;
        public float _damage;
        /// <summary>
        /// Leaves the creature null, for damage tied to a tile only.
        /// </summary>
        public TileInfoDamage(int tileId, float damage)
        {
            _creature = null;
            _tileId = tileId;
            _damage = damage;
        }
        public TileInfoDamage(CreatureActivatior selectCreature, int tileId, float damage)
        {
            _creature = selectCreature;
            _tileId = tileId;
            _damage = damage;
        }
    }
}
