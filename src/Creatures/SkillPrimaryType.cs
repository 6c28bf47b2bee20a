namespace Creatures
{
	/// <summary>
	/// A skill's main kind.
	/// </summary>
	public enum SkillPrimaryType
	{
		None,
		Active,
		Buff,
		Debuff,
	}
}
