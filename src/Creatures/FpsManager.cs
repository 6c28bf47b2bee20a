/*
 * Holds the game's frame rate. SetFPSAndRefreshGame opens the quality-switch popup with
 * RefreshGame as its confirm action.
 */
using UnityEngine;

namespace Creatures
{
    public class FpsManager : GSingleton<FpsManager> 
    {	
		#region Fields
		int _gameFPS;
		#endregion
		
		#region Properties
		public int gameFPS
		{
			get { return _gameFPS; } 
			set { _gameFPS = value; }
		}
		#endregion

        #region Public methods

        public void SetFPSAndRefreshGame()
        {
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup("Title_QualitySwitch", "Cont_QualitySwitch", true);
            GlobalSystemPopup.SetConfirmationFunc(RefreshGame);
        }

        public void RefreshGame()
        {
            // 30 becomes 60, and any other value, including the default 0, becomes 30; then the
            // Contents scene reloads.
            _gameFPS = _gameFPS == 30 ? 60 : 30;
            SceneChanger.ChangeScene(SceneList.Contents);
        }

        #endregion
        
    }
}
