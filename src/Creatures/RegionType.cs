namespace Creatures
{
	/// <summary>
	/// The kind of a region: a story region, a raid or a battlefield.
	/// </summary>
	public enum RegionType
	{
		None,
		Story,
		Raid,
		BattleField,
	}
}
