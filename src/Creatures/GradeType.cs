namespace Creatures
{
	/// <summary>
	/// An ability's or skill's grade.
	/// </summary>
	public enum GradeType
	{
		None,
	}
}
