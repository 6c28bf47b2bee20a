namespace Creatures
{
	/// <summary>
	/// A creature's class.
	/// </summary>
	public enum CreatureStatType
	{
		None,
		Attacker,
		Defender,
		Supporter,
	}
}
