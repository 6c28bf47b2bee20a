namespace Creatures
{
	/// <summary>
	/// How a skill effect moves.
	/// </summary>
	public enum EffectActionType
	{
		None,
	}
}
