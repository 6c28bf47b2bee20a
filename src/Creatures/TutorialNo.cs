namespace Creatures
{
	/// <summary>
	/// The tutorials.
	/// </summary>
	public enum TutorialNo
	{
		None,
		CreatureCreate,
		CombatBigboss,
		AppRate,
	}
}
