namespace Creatures
{
	/// <summary>
	/// Whether an ability is passive or bound to an active skill.
	/// </summary>
	public enum AbilityStatusType
	{
		None,
	}
}
