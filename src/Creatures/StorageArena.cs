using creatures;

namespace Creatures
{
    /// <summary>
    /// The arena duel being played, as the game server set it up.
    /// </summary>
    public class StorageArena
    {
        private DuelSnapshot _duelSnapshot = new DuelSnapshot();

        public bool isBlueTeam { get; set; }

        /// <summary>
        /// The seed both sides' shared random generator starts from.
        /// </summary>
        public ulong randomSeed { get; set; }

        /// <summary>
        /// BATTLE when the duel was already under way, so the battle is a reconnect.
        /// </summary>
        public DuelSnapshot.State duelState { get; set; }

        public DuelSnapshot duelSnapshot
        {
            get { return _duelSnapshot; }
            set { _duelSnapshot = value; }
        }

        public TeamEnum currentTeam { get; set; }
        public int phaseCount { get; set; }
        public int syncSerialCount { get; set; }
    }
}
