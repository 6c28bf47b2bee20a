namespace Creatures
{
	/// <summary>
	/// How a dungeon orders its areas.
	/// </summary>
	public enum DungeonType
	{
		None,
		RandomArea,
		InOder,
	}
}
