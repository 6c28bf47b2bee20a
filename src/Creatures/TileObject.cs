using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// An object placed on a board tile (a field skill's structure, a chest).
    /// </summary>
    public class TileObject : MonoBehaviour
    {
        public int objectId;
        public int tileId;
    }
}
