namespace Creatures
{
	/// <summary>
	/// A state that limits what a creature may do on its turn.
	/// </summary>
	public enum Situation
	{
		None,
		MovePenalty,
	}
}
