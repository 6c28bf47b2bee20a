namespace Creatures
{
	/// <summary>
	/// Where a skill effect is shown.
	/// </summary>
	public enum EffectTargetType
	{
		None,
		Target,
		Tile,
		WideRandom,
		WideOnce,
	}
}
