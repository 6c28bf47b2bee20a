namespace Creatures
{
    /// <summary>
    /// A recorded arena battle: the viewer's side, how it ended and the seed its random draws came
    /// from.
    /// </summary>
    public class ReplayData
    {
        public bool _isBlueTeam = true;
        public int _resultState;
        public ulong _randomSeed;
    }
}
