namespace Creatures
{
	/// <summary>
	/// Where a creature in the inventory comes from.
	/// </summary>
	public enum CreatureType
	{
		None,
		TestPlayer,
	}
}
