namespace Creatures
{
	/// <summary>
	/// The kind of a reward or item.
	/// </summary>
	public enum ItemType
	{
		None,
		SubstancePackageItem,
		Skill,
	}
}
