using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// 플레이어의 게임 상태를 체크하는 클래스
    /// 플레이어가 일정 시간 이상 게임을 미사용할 시에 게임을 다시 재시작 함
    /// </summary>
    public class ApplicationFocus : MonoBehaviour {
    	
        float _pauseElpasedTime;
        float _pauseStartTime;
        
        //stopWatch 를 통한 시간 측정
        System.Diagnostics.Stopwatch _stopWatch = new System.Diagnostics.Stopwatch();

        //게임 대기 시간 제한
        public float _limitPauseTime = 600;

        void Awake ()
        {
            // The object outlives scene changes, so one pause timer covers the whole session.
            DontDestroyOnLoad( gameObject );
        }

    	/// <summary>
    	/// Saving here runs when this object is destroyed, which for a DontDestroyOnLoad object
    	/// usually means the application is closing.
    	/// </summary>
    	void OnDestroy ()
        {
            //게임 진입 날짜 저장
            Creatures.GSingleton<Creatures.NewMarkInfo>.instance.Save();
            //로그 저장
            Util.LOG.SaveLogFile();
        }

        void OnApplicationFocus(bool focusStatus)
        {
            // The focus events serve as pause and resume for the idle timer.
            if(focusStatus == true)
                UnPause();
            else
                Puase();
        }

        void Puase()
        {
            _pauseElpasedTime = 0f;
            // Start resumes without clearing, so several focus losses before a regain add up.
            // UnPause resets the watch afterward.
            _stopWatch.Start();
        }

        void UnPause()
        {
            //인앱 리뷰 튜토리얼일때 다른 화면갔다 오는 경우 튜토리얼 종료
            if(Creatures.UIPopupDirectionHandler._staticIsOpenAppReview)
            {
                // Any return to focus while the app-review tutorial flag is set ends that
                // tutorial, whether or not the user left the app.
                Creatures.GSingleton<Creatures.StorageScenario>.instance.CompleteAppRateTutorial(false);
                Creatures.UIPopupDirectionHandler._staticIsOpenAppReview = false;
            }

            //stopWatch가 켜져있으면 시간을 저장한다.
            if (_stopWatch.IsRunning)
            {
                _stopWatch.Stop();
                // Whole seconds only, e.g. 599.9 s becomes 599 and stays under the default limit
                // of 600.
                _pauseElpasedTime = (int)_stopWatch.Elapsed.TotalSeconds;
                _stopWatch.Reset();           
            }

            // The elapsed time is reset only when focus is lost, so a second focus gain with no
            // loss in between checks the same value again.
            if (_pauseElpasedTime >= _limitPauseTime)
            {
                // Each market platform logs out through its own account SDK; every other platform
                // restarts through the network handler.
                if (Creatures.CreaturesConfig.MarketPlatform == Creatures.MarketPlatform.PG)
                    YcAccount.YcLogout();
    			else if(Creatures.CreaturesConfig.MarketPlatform == Creatures.MarketPlatform.MJ)
    				MJAccount.MJLogout();
                else
                    Creatures.NetSingleton<Creatures.GameNetHandler_Clone>.instance.ReStartGame();

                // 반복전투 중 인 경우 끊어준다.
                if (Creatures.GSingleton<Creatures.StorageUser>.instance.IsRepetitionBattle)
                {
                    // The repeat battle is cleared after the logout or restart is started.
                    Creatures.GSingleton<Creatures.StorageUser>.instance.IsRepetitionBattle = false;
                    Creatures.GSingleton<Creatures.StorageUser>.instance.repetitionCount = 0;
                }
            }
        }
    }
}
