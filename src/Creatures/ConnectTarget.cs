namespace Creatures
{
	/// <summary>
	/// Which servers the build connects to.
	/// </summary>
	public enum ConnectTarget
	{
		None,
		live,
		qc,
		develop,
	}
}
