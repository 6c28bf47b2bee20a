using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The player's tutorial progress, kept on the device (the prologue is played before the
    /// account has user data).
    /// </summary>
    public class StorageScenario
    {
        public const string TUTORIAL_KEY = "Tutorial_";

        public bool IsCompletedTutorial(TutorialNo tutorialNo)
        {
            return PlayerPrefs.GetInt(TUTORIAL_KEY + tutorialNo, 0) == 1;
        }

        public void SetCompletedTutorial(TutorialNo tutorialNo)
        {
            PlayerPrefs.SetInt(TUTORIAL_KEY + tutorialNo, 1);
        }

        /// <summary>
        /// The app review's tutorial is over, whether the player went to review (isReviewed) or not.
        /// </summary>
        public void CompleteAppRateTutorial(bool isReviewed)
        {
            SetCompletedTutorial(TutorialNo.AppRate);
        }

        /// <summary>
        /// Forgets the progress of every tutorial, as for a new account.
        /// </summary>
        public static void DeleteTutorialInfo()
        {
            foreach (TutorialNo tutorialNo in System.Enum.GetValues(typeof(TutorialNo)))
                PlayerPrefs.DeleteKey(TUTORIAL_KEY + tutorialNo);
        }
    }
}
