namespace Creatures
{
	/// <summary>
	/// What stands on a tile.
	/// </summary>
	public enum TileAttr
	{
		Empty,
		Creature,
		BigBoss,
	}
}
