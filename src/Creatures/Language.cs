namespace Creatures
{
	/// <summary>
	/// The game's languages. None, NONE and Default are one value under the three spellings the tables compare against: no language chosen.
	/// </summary>
	public enum Language
	{
		None = 0,
		NONE = None,
		Default = None,
		Korean,
		English,
	}
}
