namespace Creatures
{
	/// <summary>
	/// The contents a quest leads to.
	/// </summary>
	public enum ContentsType
	{
		None,
	}
}
