namespace Creatures
{
	/// <summary>
	/// The kinds of saved data file; the number is written into each file's header.
	/// </summary>
	public enum GameDataType
	{
		Account,
		Option,
		Replay,
		Chat,
		Mail,
		OneDay,
		UserData,
		GameSaveDataForCreature,
		GameSaveDataForProcess,
		NewMarkInfo,
	}
}
