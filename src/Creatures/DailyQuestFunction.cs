namespace Creatures
{
	/// <summary>
	/// What a daily quest counts.
	/// </summary>
	public enum DailyQuestFunction
	{
		None,
	}
}
