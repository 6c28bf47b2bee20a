/*
 * Closes the object carrying this UIButton. While it is enabled, the shared back controller's
 * isNotBackKey is set. Escape on Android or the editors, or MoveAchievmentView after it opens the
 * achievements view, reaches DestoryThisObject, which does nothing unless the button is enabled.
 */
using UnityEngine;
using Creatures;

public class CloseWithCheckNextDirection : MonoBehaviour 
{
	UIButton _closeButton;
	// Use this for initialization
	void Awake () 
	{
		// Awake caches the button, and every close path reads its isEnabled, so the object must
		// carry a UIButton.
		_closeButton = gameObject.GetComponent<UIButton>();
	}

    void OnEnable()
    {
        if (ContentsViewBase._backController != null)
        {
            ContentsViewBase._backController.isNotBackKey = true;
        }
    }

    void Update()
    {
        // Android Back btn
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                DestoryThisObject();
            }
        }
    }
	
	void OnClick () 
	{
	
	}
	
	public void MoveAchievmentView()
	{
		if( _closeButton.isEnabled)
		{	
			ContentsViewBase.GetView( ViewNo.AchievementsView ).OpenView();
			DestoryThisObject();
		}
	}
	
	public void DestoryThisObject()
	{
		if(_closeButton.isEnabled)
		{
            // As in OnEnable, there may be no back controller to hand the back key back to.
            if (ContentsViewBase._backController != null)
            {
                ContentsViewBase._backController.isNotBackKey = false;
            }
            MonoSingleton<UIPopupDirectionHandler>.instance.CheckWithDirection();
			Destroy(gameObject);
		}
	}
}
