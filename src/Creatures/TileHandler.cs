namespace Creatures
{
    /// <summary>
    /// Board geometry: tiles are numbered row by row, GameHandler.data.tileXCount to a row.
    /// </summary>
    public class TileHandler
    {
        /// <summary>
        /// True when toTileId is on the board and lies from fromTileId in the direction given, so
        /// a step that runs off one end of a row onto the next is refused.
        /// </summary>
        public static bool VerifySkillTargetTileId(AttackDir attackDir, int fromTileId, int toTileId)
        {
            int tileXCount = GameHandler.data.tileXCount;
            if (fromTileId < 0 || toTileId < 0 || toTileId >= GameHandler.data.GetTileCount())
                return false;

            int x = (toTileId % tileXCount) - (fromTileId % tileXCount);
            int y = (toTileId / tileXCount) - (fromTileId / tileXCount);
            return attackDir != AttackDir.Start && GetDirection(x, y) == attackDir;
        }

        /// <summary>
        /// The direction from the creature's first tile to tileId; Start for its own tile. With
        /// isFlip a red team creature gets the mirrored direction.
        /// </summary>
        public static AttackDir GetAttackDirection(CreatureGameData creatureGameData, int tileId, bool isFlip)
        {
            int tileXCount = GameHandler.data.tileXCount;
            int fromTileId = creatureGameData.tileIndexArray[0];
            AttackDir attackDir = GetDirection((tileId % tileXCount) - (fromTileId % tileXCount), (tileId / tileXCount) - (fromTileId / tileXCount));

            if (isFlip && creatureGameData.teamSide == TeamEnum.RedTeam)
                return TableDirection.GetFlipDirection(attackDir);
            return attackDir;
        }

        static AttackDir GetDirection(int x, int y)
        {
            if (x == 0 && y == 0) return AttackDir.Start;
            if (x != 0 && y != 0 && x != y && x != -y) return AttackDir.Start;
            if (y < 0) return x < 0 ? AttackDir.TopLeft : (x == 0 ? AttackDir.Top : AttackDir.TopRight);
            if (y > 0) return x < 0 ? AttackDir.BottomLeft : (x == 0 ? AttackDir.Bottom : AttackDir.BottomRight);
            return x < 0 ? AttackDir.Left : AttackDir.Right;
        }
    }
}
