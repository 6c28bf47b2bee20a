namespace Creatures
{
	/// <summary>
	/// What casts a skill.
	/// </summary>
	public enum SkillCasterType
	{
		None,
		Creature,
		Object,
	}
}
