namespace Creatures
{
	/// <summary>
	/// How a skill effect is spread over its targets.
	/// </summary>
	public enum EffectSprayType
	{
		None,
		Serial,
	}
}
