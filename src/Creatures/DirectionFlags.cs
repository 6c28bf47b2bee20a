namespace Creatures
{
    /// <summary>
    /// Presentations the main screen still has to show.
    /// </summary>
    public class DirectionFlags
    {
        public bool isNewUserWelcomePopup;
    }
}
