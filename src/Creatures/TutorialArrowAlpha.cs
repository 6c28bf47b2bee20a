/*
 * Shows and hides a tutorial arrow widget together with an optional background object. Showing
 * either sets alpha to 1 at once or tweens it up from 0 over _duration. During the tween,
 * OnUpdateAlpha turns the background on once alpha rises above 0 and off at 0. Hiding deactivates
 * the object, zeroes alpha and hides the background.
 */
using UnityEngine;

namespace Creatures
{
    public class TutorialArrowAlpha : MonoBehaviour
    {
        private UIWidget _widget;
        private UISprite _arrowSprite;
        public float _duration = 0.15f;
        private bool _isShow;
        private GameObject _BG;

        public GameObject BG { get { return _BG; } set { _BG = value; } }

        public bool isShow { get { return _isShow; } }

        /// <summary>
        /// Starts fully transparent, so the arrow stays invisible until it is shown.
        /// </summary>
        private void Awake()
        {
            _widget = GetComponent<UIWidget>();
            _widget.alpha = 0f;
            _arrowSprite = GetComponent<UISprite>();
        }

        public void ShowArrow(bool isShowDirect)
        {
            gameObject.SetActive(true);
            _isShow = true;
            if (isShowDirect)
            {
                _widget.alpha = 1f;
            }
            else
            {
                iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", _duration, "onupdatetarget", gameObject, "onupdate", "OnUpdateAlpha"));
            }
            // On a tweened show this first turns the background off, and OnUpdateAlpha switches it
            // on with the first alpha above 0.
            if (BG != null) { BG.SetActive(isShowDirect); }
        }

        public void HideArrow()
        {
            gameObject.SetActive(false);
            _isShow = false;
            _widget.alpha = 0f;
            if (BG != null) { BG.SetActive(false); }
        }

        /// <summary>
        /// Changes only alpha and background, leaving the active state and isShow untouched, so
        /// isShow still reports the arrow as shown.
        /// </summary>
        public void ShowArrowTemp(bool isShow)
        {
            if(isShow)
            {
                _widget.alpha = 1f;
            }
            else
            {
                _widget.alpha = 0f;
            }
            if (BG != null) { BG.SetActive(isShow); }
        }

        /// <summary>
        /// Same result as HideArrow, but it also works when the widget was never found.
        /// </summary>
        public void HideDirect()
        {
            _isShow = false;
            if(_widget != null)
            {
                _widget.alpha = 0f;
            }
            gameObject.SetActive(false);
            if (BG != null) { BG.SetActive(false); }
        }

        private void OnUpdateAlpha(float alpha)
        {
            if(_widget != null)
            {
                _widget.alpha = alpha;
                if (alpha > 0f)
                {
                    if(BG != null) { BG.SetActive(true); }
                }
                else
                {
                    if(BG != null) { BG.SetActive(false); }
                }
            }
        }

        private void OnCompleteAlpha()
        {
            if(_isShow == false)
            {
                gameObject.SetActive(false);
                if (BG != null) { BG.SetActive(false); }
            }
        }
    }
}
