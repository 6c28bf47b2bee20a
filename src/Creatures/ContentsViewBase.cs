using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A view of the contents scene. One view is open at a time; each registers itself by its
    /// number when it wakes.
    /// </summary>
    public class ContentsViewBase : MonoBehaviour
    {
        /// <summary>
        /// The scene's back key; popups that handle the key themselves set its isNotBackKey.
        /// </summary>
        public static UtilAndroidBackKey _backController;

        /// <summary>
        /// The main view's top bar of the user's gold and gem.
        /// </summary>
        public static TopUserInfo _topUserInfo;

        private static Dictionary<ViewNo, ContentsViewBase> _views = new Dictionary<ViewNo, ContentsViewBase>();
        private static ContentsViewBase _openView;

        public ViewNo _viewNo;

        public static ContentsViewBase openView { get { return _openView; } }

        /// <summary>
        /// Null when the scene has no such view.
        /// </summary>
        public static ContentsViewBase GetView(ViewNo viewNo)
        {
            ContentsViewBase view;
            if (_views.TryGetValue(viewNo, out view) && view != null)
                return view;
            return null;
        }

        protected virtual void Awake()
        {
            _views[_viewNo] = this;
        }

        /// <summary>
        /// Closes the open view and shows this one.
        /// </summary>
        public virtual void OpenView()
        {
            if (_openView != null && _openView != this)
                _openView.gameObject.SetActive(false);
            _openView = this;
            gameObject.SetActive(true);
        }
    }
}
