namespace Creatures
{
	/// <summary>
	/// What an ability changes.
	/// </summary>
	public enum AbilityType
	{
		None,
		DamageReduce,
	}
}
