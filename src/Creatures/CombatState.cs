namespace Creatures
{
	/// <summary>
	/// Where a battle stands.
	/// </summary>
	public enum CombatState
	{
		None,
		Result,
	}
}
