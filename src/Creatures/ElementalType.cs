namespace Creatures
{
	/// <summary>
	/// A creature's, skill's or dungeon's element.
	/// </summary>
	public enum ElementalType
	{
		None,
		Fire,
		Water,
		Forest,
		Light,
		Dark,
	}
}
