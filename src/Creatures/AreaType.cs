namespace Creatures
{
	/// <summary>
	/// The kind of a dungeon area.
	/// </summary>
	public enum AreaType
	{
		None,
		Normal,
		Blitz,
	}
}
