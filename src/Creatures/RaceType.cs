namespace Creatures
{
	/// <summary>
	/// A creature's race.
	/// </summary>
	public enum RaceType
	{
		None,
		Beast,
		Dragon,
		Spirit,
	}
}
