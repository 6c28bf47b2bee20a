/*
 * Loops a tutorial finger gesture: it moves to a press point, then to a destination, fades out,
 * and restarts from its start point. StartFingerAnimation stores the three points and queues the
 * tweens, and OnCompleteHandMove calls it again with the stored points. ShowFingerTemp hides the
 * sprite and blocks fade updates without stopping the loop. StopHandAnimation ends it.
 */
using UnityEngine;

namespace Creatures
{
    public class TutorialFingerAnimation : MonoBehaviour
    {
        private UISprite _sprite;
        private UIWidget _widget;
        private bool _isPlaying;
        private Vector3 _fingerPos = Vector3.zero;
        private Vector3 _downPos = Vector3.zero;
        private Vector3 _destPos = Vector3.zero;
        private float _alpha = 1f;
        private bool _isEnableShowFingerTemp = false;

        public bool isPlaying { get{ return _isPlaying; } }

        public void StopHandAnimation()
        {
            iTween.Stop(gameObject);
            gameObject.SetActive(false);
            _isPlaying = false;
        }

        /// <summary>
        /// One pass takes 1.5 s: move to downPos from 0 to 0.5 s, move to destPos from 0.5 to 1 s,
        /// then fade alpha from _alpha to 0.004 from 1 to 1.5 s, after which it repeats from
        /// fingerPos.
        /// </summary>
        public void StartFingerAnimation(Vector3 fingerPos, Vector3 downPos, Vector3 destPos)
        {
            // The object is activated only on the first call of a run; restarts from the loop find
            // it already active.
            if(_isPlaying == false)
            {
                _isPlaying = true;
                gameObject.SetActive(true);
            }
            transform.localPosition = _fingerPos = fingerPos;
            _downPos = downPos;
            _destPos = destPos;
            // Components are fetched on first use here, so ShowFingerTemp and the fade callbacks
            // need this method to have run first.
            if(_sprite == null) { _sprite = GetComponent<UISprite>(); }
            if(_widget == null) { _widget = GetComponent<UIWidget>(); }

            // The tweens of an earlier call stop first, so a new target replaces the running loop.
            iTween.Stop(gameObject);
            iTween.MoveTo(gameObject, iTween.Hash("position", _downPos, "easeType", "linear", "time", 0.5f, "islocal", true));
            iTween.MoveTo(gameObject, iTween.Hash("position", destPos, "delay", 0.5f, "time", 0.5f, "easeType", "linear", "islocal", true));
            iTween.ValueTo(gameObject, iTween.Hash("delay", 1f, "time", 0.5f, "easeType", "linear", "from", _alpha, "to", 0.004f, "onupdatetarget", gameObject, "onupdate", "UpdateFromValue", "OnComplete", "OnCompleteHandMove", "OnCompleteTarget", gameObject));
        }

        private void UpdateFromValue(float newValue)
        {
            if(_isEnableShowFingerTemp == false)
            {
                _sprite.alpha = newValue;
            }
        }

        /// <summary>
        /// Resets alpha to full before the next pass, unless a temporary hide is on, so each pass
        /// starts visible.
        /// </summary>
        private void OnCompleteHandMove()
        {
            _alpha = 1f;
            if (_isEnableShowFingerTemp == false)
            {
                _sprite.alpha = _alpha;
            }
            StartFingerAnimation(_fingerPos, _downPos, _destPos);
        }

        /// <summary>
        /// false zeroes alpha and blocks fade updates; true restores _alpha and lets updates
        /// through again. The tweens keep running in both cases.
        /// </summary>
        public void ShowFingerTemp(bool isShow)
        {
            if (isShow)
            {
                _sprite.alpha = _alpha;
                _isEnableShowFingerTemp = false;
            }
            else
            {
                _sprite.alpha = 0f;
                _isEnableShowFingerTemp = true;
            }
        }

        private void OnCompleteReverseMove()
        {
            iTween.MoveTo(gameObject, iTween.Hash("position", _downPos, "time", 0.25f, "islocal", true, "OnComplete", "OnCompleteMove", "OnCompleteTarget", gameObject));
        }
    }
}
