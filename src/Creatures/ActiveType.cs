namespace Creatures
{
	/// <summary>
	/// When a skill is used.
	/// </summary>
	public enum ActiveType
	{
		None,
		Leader,
		GuildBuff,
		Charge,
	}
}
