namespace Creatures
{
    /// <summary>
    /// The arrow over a player's creature that shows where it attacks.
    /// </summary>
    public class AttackArrow
    {
        private bool _isActive = true;

        public bool isActive { get { return _isActive; } }

        public void SetActiveAttackArrow(bool isActive)
        {
            _isActive = isActive;
        }
    }
}
