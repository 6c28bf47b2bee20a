/*
 * Forwards clicks on the popup to DialogPopup.GoNextText, ignoring clicks that arrive sooner than
 * _clickDelay seconds after the last accepted one.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = System.Diagnostics.Debug;

namespace Creatures
{
    public class DialogPopupOnClick : MonoBehaviour
    {
        private float _clickTime = 0.0f;
        public float _clickDelay = 0.25f;
        private bool _isEnableClick = true;

        void Update()
        {

        }

        protected Stopwatch _stopWatch = new Stopwatch();
        /// <summary>
        /// The stopwatch runs from each accepted click and is reset once it passes the delay; with
        /// 0.25, a click 0.1 s later is dropped.
        /// </summary>
        void OnClick()
        {
            var time = _stopWatch.Elapsed;
            var doubleSeconds = time.TotalSeconds;
            if (doubleSeconds >= _clickDelay)
            {
                _stopWatch.Stop();
                _stopWatch.Reset();
                _isEnableClick = true;
            }

            if (!_isEnableClick)
            {
                return;
            }

            _stopWatch.Start();
            _isEnableClick = false;

            MonoSingleton<DialogPopup>.instance.GoNextText();
        }
    }
}
