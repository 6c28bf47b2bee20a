namespace Creatures
{
	/// <summary>
	/// Which kind of battle the dungeon scene runs.
	/// </summary>
	public enum DungeonProcessorType
	{
		StoryDungeon,
		ArenaDungeon,
		ReplayDungeon,
		TutorialDungeon,
	}
}
