using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The Android back key (Escape) of the contents scene: it closes the last popup opened, or
    /// else goes back from a view to the main view. It does nothing while isNotBackKey is set.
    /// </summary>
    public class UtilAndroidBackKey : MonoBehaviour
    {
        public bool isNotBackKey;

        void Awake()
        {
            ContentsViewBase._backController = this;
        }

        void Update()
        {
            if (isNotBackKey || !Input.GetKeyUp(KeyCode.Escape))
                return;

            if (PopupBase.isOpenPopup)
            {
                PopupBase.CloseLastPopup();
                return;
            }

            ContentsViewBase mainView = ContentsViewBase.GetView(ViewNo.MainUIView);
            if (mainView != null && ContentsViewBase.openView != mainView)
                mainView.OpenView();
        }
    }
}
