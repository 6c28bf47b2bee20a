namespace Creatures
{
    /// <summary>
    /// The arrow over a player's creature that shows where it attacks.
    /// </summary>
    public class AttackArrow
    {
        private bool _isActive = true;

        public void SetActiveAttackArrow(bool isActive)
        {
            _isActive = isActive;
        }
    }
}
