/*
 * Enforces a daily play-time cap by counting seconds of play and, once the count reaches the
 * limit, showing a popup whose closing quits the application. Start restores today's count from
 * PlayerPrefs, or resets it when the stored day of month differs, then launches the
 * once-per-second TimeCheck coroutine. Losing focus halts the coroutine and starts a stopwatch;
 * regaining focus adds the whole elapsed seconds and restarts counting, so time spent in the
 * background also counts. The count is saved on quit, and other code can call CheckOverTime to
 * find out whether play should be blocked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics;

namespace Creatures
{
    public class PlayLimitedTimer : MonoBehaviour
    {
        private float _time = 0f;
        /// <summary>
        /// Limit in seconds: 60 * 60 * 3 = 10800, or three hours.
        /// </summary>
        private float _limitTime = 60f * 60f * 3f;
        private bool isOver = false;

        private Stopwatch _pauseTime = new Stopwatch();

        private WaitForSeconds wfs = new WaitForSeconds(1f);

        public static PlayLimitedTimer instance = null;

        public float limitTime
        {
            set { _limitTime = value; }
        }

        void Awake()
        {
            instance = this;

            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            // The -1 default never equals a day of month (1 to 31), so a first run takes the reset
            // branch.
            float timerDay = PlayerPrefs.GetFloat("PlayLimitedTimer_Day", -1f);

            if (DateTime.Now.Day == timerDay)
            {
                _time = PlayerPrefs.GetFloat("PlayLimitedTimer_Time", 0);

                if(_time >= _limitTime)
                {
                    isOver = true;

                    // Returning here leaves the TimeCheck coroutine unstarted.
                    return;
                }
            }
            else
            {
                _time = 0;

                PlayerPrefs.SetFloat("PlayLimitedTimer_Day", DateTime.Now.Day);
                PlayerPrefs.SetFloat("PlayLimitedTimer_Time", _time);

                PlayerPrefs.Save();
            }

            StartCoroutine("TimeCheck");
        }

        IEnumerator TimeCheck()
        {
            while (true)
            {
                // The count rises before the first wait, so each start of this loop adds one
                // second at once.
                _time += 1f;

                if(_time >= _limitTime)
                {
                    isOver = true;

                    OpenTimeOverPopup();

                    yield break;
                }

                yield return wfs;
            }
        }

        void OnApplicationQuit()
        {
            PlayerPrefs.SetFloat("PlayLimitedTimer_Day", DateTime.Now.Day);
            PlayerPrefs.SetFloat("PlayLimitedTimer_Time", _time);

            PlayerPrefs.Save();
        }

        void OnApplicationFocus(bool focusStatus)
        {
            if (focusStatus)
            {
                if(_pauseTime.IsRunning)
                {
                    _pauseTime.Stop();

                    // The int cast drops the fraction, e.g. 12.8 seconds away adds 12.
                    _time += (int)_pauseTime.Elapsed.TotalSeconds;

                    _pauseTime.Reset();
                }

                StartCoroutine("TimeCheck");
            }
            else
            {
                StopCoroutine("TimeCheck");

                _pauseTime.Start();
            }
        }

        void OpenTimeOverPopup()
        {
            GlobalSystemPopup.OpenPopup(true);

            GlobalSystemPopup.SetPopup("Title_CanNotPlay", "Cont_CanNotPlayOverHour", false);

            GlobalSystemPopup.SetCloseAfterFunc(Application.Quit);
        }

        public bool CheckOverTime()
        {
            if(isOver)
            {
                OpenTimeOverPopup();
            }

            return isOver;
        }
    }
}
