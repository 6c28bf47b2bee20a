using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The prologue scene's start: plays the pre-dungeon dialogue of the dungeon the tutorial
    /// chose, then goes on to that dungeon through the loading scene.
    /// </summary>
    public class PrologueManager : MonoBehaviour
    {
        void Start()
        {
            DialogPopup dialogPopup = MonoSingleton<DialogPopup>.instance;
            dialogPopup.LoadDialog(TableDungeon.GetPreDungeonDialogue(GSingleton<StorageDungeon>.instance.currentDungeonNo), GoToDungeon);
            dialogPopup.OpenDialogBox();
        }

        /// <summary>
        /// Run when the dialogue ends or is skipped.
        /// </summary>
        static void GoToDungeon()
        {
            SceneChanger.ChangeScene(SceneList.Dungeon);
        }
    }
}
