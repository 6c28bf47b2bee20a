namespace Creatures
{
	/// <summary>
	/// What a star reward counts.
	/// </summary>
	public enum StarRewardFunction
	{
		None,
	}
}
