namespace Creatures
{
	/// <summary>
	/// A direction from a tile to one of its eight neighbours. The eight directions come first and
	/// Start last, as callers loop from TopLeft up to Start.
	/// </summary>
	public enum AttackDir
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
		Start,
	}
}
