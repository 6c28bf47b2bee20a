namespace Creatures
{
	/// <summary>
	/// An item's grade.
	/// </summary>
	public enum CreatureItemGrade
	{
		None,
		Normal,
		Rare,
		Hero,
		Legend,
	}
}
