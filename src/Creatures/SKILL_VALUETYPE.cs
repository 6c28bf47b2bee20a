namespace Creatures
{
	/// <summary>
	/// Whether a skill's amount is a plain value or a ratio of maximum HP.
	/// </summary>
	public enum SKILL_VALUETYPE
	{
		Value,
		Ratio,
	}
}
