namespace creatures
{
	/// <summary>
	/// A creature's slot in a deck, leader first.
	/// </summary>
	public enum CreatureLocationCategory_Type
	{
		None = -1,
		Leader = 0,
		Member1,
		Member2,
		Member3,
		Max,
	}
}
