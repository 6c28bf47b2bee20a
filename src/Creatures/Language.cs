namespace Creatures
{
	/// <summary>
	/// The game's languages. None is no language chosen.
	/// </summary>
	public enum Language
	{
		None = 0,
		Korean,
		English,
	}
}
