namespace creatures
{
	/// <summary>
	/// A creature as the game server sends it.
	/// </summary>
	public class Creature
	{
		public int creature_id;
		public int creature_data_id;
		public int level;
		public int transcendence_level;
	}
}
