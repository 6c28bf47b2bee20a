/*
 * Builds the dungeon board and picks empty tiles on it. CreateDungeonBackground names a background
 * object after the current dungeon's background and creates one Tile component per tile,
 * registering each one in GameHandler.data.tileInfos. The empty-tile checks then read those tiles
 * back by id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The dungeon board: its background and tiles.
    /// </summary>
    public class DungeonHandler : MonoBehaviour
    {
        private GameObject _background;

        /// <summary>
        /// Puts up the current dungeon's background and, the first time, the board's tiles,
        /// numbered row by row from the top left.
        /// </summary>
        public void CreateDungeonBackground()
        {
            DungeonData data = GameHandler.data;
            // The background object is made once; later calls only rename it.
            if (_background == null)
            {
                _background = new GameObject();
                _background.transform.parent = transform;
            }
            _background.name = TableDungeon.GetDungeonBg(data._currentDungeonNo);

            // Registered tiles mean the board already exists, and building again would add the
            // same ids a second time.
            if (data.tileInfos.Count > 0)
                return;

            for (int tileId = 0; tileId < data.GetTileCount(); ++tileId)
            {
                GameObject tileObject = new GameObject("Tile_" + tileId);
                tileObject.transform.parent = transform;
                // Integer division gives the row; with tileXCount 5, tile 7 sits at column 2 and
                // row 1, so x is 2 * (tileWidth + spacing) and y is -(tileHeight + spacing), with
                // rows going downward.
                tileObject.transform.localPosition = new Vector3(
                    (tileId % data.tileXCount) * (data.tileWidth + data.spacing),
                    -(tileId / data.tileXCount) * (data.tileHeight + data.spacing), 0f);

                Tile tile = tileObject.AddComponent<Tile>();
                tile._tileId = tileId;
                data.tileInfos.Add(tileId, tile);
            }
        }

        public bool IsEmptyTile(int tileId)
        {
            Tile tile = GameHandler.data.GetTileInfo(tileId);
            // A tile id with no registered tile counts as not empty.
            return tile != null && tile._attribute == TileAttr.Empty;
        }

        /// <summary>
        /// -1 when no tile is empty.
        /// </summary>
        public int GetRandomEmptyTile()
        {
            // Every empty id is collected first, so the random pick is made among empty tiles
            // only.
            List<int> emptyTiles = new List<int>();
            for (int tileId = 0; tileId < GameHandler.data.GetTileCount(); ++tileId)
            {
                if (IsEmptyTile(tileId))
                    emptyTiles.Add(tileId);
            }

            if (emptyTiles.Count == 0)
                return -1;
            return emptyTiles[Util.RANDOM.GetRandomInGame(0, emptyTiles.Count)];
        }
    }
}
