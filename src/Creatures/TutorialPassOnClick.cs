/*
 * A debug aid: in the editor or against the develop target, the fifth click on this object marks
 * the tutorial as passed, calls IsCompletedTutorial for CombatBigboss and shows a warning popup.
 */
using UnityEngine;

namespace Creatures
{
    public class TutorialPassOnClick : MonoBehaviour
    {
        private int _clickCount;

        void OnClick()
        {
            // Works only in the editor or against the develop server target.
            if (!Application.isEditor && CreaturesConfig._connectTarget != ConnectTarget.develop)
            {
                return;
            }

            // Capping the count at 5 makes the pass and the popup happen once.
            if (_clickCount >= 5)
            {
                return;
            }

            _clickCount ++;

            if (_clickCount >= 5)
            {
                GSingleton<StorageUser>.instance.isPassTutorial = true;

                GSingleton<StorageScenario>.instance.IsCompletedTutorial(TutorialNo.CombatBigboss);

                GlobalSystemPopup.OpenPopup(true);
                GlobalSystemPopup.SetPopup("Cheat Warning", "Tutorial passing is enable...", false);
            }
        }
    }
}
