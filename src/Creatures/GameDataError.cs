namespace Creatures
{
	/// <summary>
	/// The outcome of loading a saved data file.
	/// </summary>
	public enum GameDataError
	{
		None,
		NoExist,
		LoadSuccess,
		Exception,
		NotSameVersion,
		Mirgation,
	}
}
