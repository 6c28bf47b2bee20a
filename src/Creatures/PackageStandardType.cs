namespace Creatures
{
	/// <summary>
	/// What an achieve package is measured by.
	/// </summary>
	public enum PackageStandardType
	{
		None,
	}
}
