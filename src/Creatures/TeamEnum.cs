namespace Creatures
{
	/// <summary>
	/// The sides of a battle.
	/// </summary>
	public enum TeamEnum
	{
		None,
		BlueTeam,
		RedTeam,
	}
}
