namespace creatures
{
	/// <summary>
	/// The game server's record of a duel in progress, sent when a player reconnects.
	/// </summary>
	public class DuelSnapshot
	{
		public enum State
		{
			NONE,
			BATTLE,
		}

		public State state;

		/// <summary>
		/// How many numbers the duel's shared random generator has drawn.
		/// </summary>
		public int random_count;
	}
}
