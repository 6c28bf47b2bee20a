namespace Creatures
{
	/// <summary>
	/// How a battle ended.
	/// </summary>
	public enum ResultState
	{
		None,
	}
}
