using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// One board tile and what stands on it.
    /// </summary>
    public class Tile : MonoBehaviour
    {
        public int _tileId;
        public TileAttr _attribute = TileAttr.Empty;
        public CreatureActivatior _linkedCreature;
    }
}
