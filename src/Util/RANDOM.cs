using Creatures;

namespace Util
{
    /// <summary>
    /// The game's random numbers.
    /// </summary>
    public class RANDOM
    {
        /// <summary>
        /// A number in [min, max) for anything outside the battle.
        /// </summary>
        public static int GetRandom(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>
        /// A number in [min, max) for the battle, drawn from the generator both sides of a duel
        /// share, so both draw the same.
        /// </summary>
        public static int GetRandomInGame(int min, int max)
        {
            return GameHandler.data.GetRandomByServer(min, max);
        }
    }
}
