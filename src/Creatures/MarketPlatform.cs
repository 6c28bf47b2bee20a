namespace Creatures
{
	/// <summary>
	/// The store the build sells through.
	/// </summary>
	public enum MarketPlatform
	{
		None,
		EDITOR,
		GOOGLE,
		IOS,
		ONE,
		MJ,
		PG,
	}
}
