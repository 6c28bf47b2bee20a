using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace Creatures
{
    /// <summary>
    /// 연출을 중앙 컨트롤 맡는 객체. 클래스의 이름이 Director가 아니라 Directors인 이유는
    /// Director 클래스와 중복을 막기 위함
    /// </summary>
    public class Directors : MonoSingleton<Directors>
    {
    	/// <summary>
    	/// Only ScreenColor is named here; its value is used as the key into _dicDirectors, so it
    	/// must match the child index that UI.GetUIChildList assigns to the screen-color object in
    	/// the Directors prefab.
    	/// </summary>
    	private enum Parts
    	{
    		ScreenColor = 1
    	}

        //게임 도중 camera size를 변경하는 경우가 있어 그 값을 캐시해 두기 위함
    	private Dictionary<string, float> camOriginSizeList = new Dictionary<string, float>();
    	//게임 도중 camera position을 변경하는 경우가 있어 그 값을 캐시해 두기 위함
    	private Dictionary<string, Vector3> camOriginPosList = new Dictionary<string, Vector3>();

        public Dictionary<int, GameObject> _dicDirectors;							//연출 UI 객체 리스트
        private GameObject _directors;												//연출 UI 객체
    	private bool _initialize = false;										//initialize 유무
        public static bool _isFadeOut = false;
    	private GameObject _sprRendererGObject;									//화면 색 조정을 위한 객체
        private Material _materialScreenColor;									//화면 색 조정을 위한 material

    	/// <summary>
        /// 컴포넌트 초기화를 수행
    	/// </summary>
    	/// <returns>void (N/A)</returns> 
    	public void Awake()
    	{
    		// Awake can be reached more than once on a singleton; the flag keeps the prefab from
    		// being created a second time.
    		if ( _initialize == true ) 
    		{	
    			return;
    		}
    		
    		_directors	= ResourceLoader.CreatePrefab( "SystemPrefab", "Directors", transform );
            _dicDirectors = UI.GetUIChildList<GameObject>(_directors.gameObject);
    		
            // Assumes the screen-color part has at least one child; GetChild(0) throws if the
            // prefab child is missing, and the null check below never sees that case.
            _sprRendererGObject	= _dicDirectors[(int)Parts.ScreenColor].transform.GetChild(0).gameObject;

            if (_sprRendererGObject != null)
            {
                SpriteRenderer sprRenderer = _sprRendererGObject.GetComponent<SpriteRenderer>();

                if(sprRenderer != null)
                {
                    // Reading .material gives this renderer its own material instance, so later
                    // colour changes touch only the overlay and not the shared asset.
                    _materialScreenColor = sprRenderer.material;
                    // Starts fully transparent black, so the overlay is invisible until a fade or
                    // blink drives its alpha up.
                    _materialScreenColor.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
                }
            }

    		_initialize = true;
    	}

        /// <summary>
        /// 화면 페이드인
        /// </summary>
        /// <param name="time">페이드 시간</param>
        /// <param name="delay">딜레이 타임</param>
        /// <returns>void (N/A)</returns> 
        public void FadeIn(float time, float delay = 0f)
        {
            // Black from alpha 1 to alpha 0: the screen starts covered and is revealed.
            StartCoroutine(ScreenColorToCo(new Color(0f, 0f, 0f, 1f), new Color(0f, 0f, 0f, 0f), time, delay));
        }

        /// <summary>
        /// 화면 페이드아웃
        /// </summary>
        /// <param name="time">페이드 시간</param>
        /// <param name="delay">딜레이 타임</param>
        /// <returns>void (N/A)</returns> 
        public void FadeOut(float time, float delay = 0f)
        {
            // Black from alpha 0 to alpha 1: the screen ends fully covered.
            StartCoroutine(ScreenColorToCo(new Color(0f, 0f, 0f, 0f), new Color(0f, 0f, 0f, 1f), time, delay));
        }

        /// <summary>
        /// 화면을 해당 색상으로 (페이드) 변환
        /// </summary>
        /// <param name="from">화면 변환 시작 색</param>
        /// <param name="to">화면 변환 목표 색</param>
        /// <param name="time">변환 시간</param>
        /// <param name="delay">딜레이 타임</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenColorTo(Color from, Color to, float time, float delay = 0f)
        {
            StartCoroutine(ScreenColorToCo(from, to, time, delay));
        }

        /// <summary>
        /// 화면 색 변환 코루틴
        /// </summary>
        /// <param name="from">변환 시작 색</param>
        /// <param name="to">변환 목표 색</param>
        /// <param name="time">변환 시간</param>
        /// <param name="delay">딜레이 타임</param>
        private IEnumerator ScreenColorToCo(Color from, Color to, float time, float delay)
        {
            // WaitForSeconds runs on scaled time, so a slow motion started by SlowMotion stretches
            // this delay too.
            yield return new WaitForSeconds(delay);

            if (_materialScreenColor != null)
            {
                // The start colour is set at once after the delay, so any earlier tween on the
                // overlay is overridden from here.
                _materialScreenColor.color = from;
                iTween.ColorTo(_sprRendererGObject, to, time);
            }
        }

        /// <summary>
        /// 화면 flash
        /// </summary>
        /// <param name="color">변환 시작 색</param>
        /// <param name="count">화면 flash 반복 수</param>
        /// <param name="time">변환 시간</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenBlink(Color color, int count, float time)
        {
            ScreenBlink(color, count, time, 0f);
        }

        /// <summary>
        /// 화면 flash
        /// </summary>
        /// <param name="color">변환 시작 색</param>
        /// <param name="count">화면 flash 반복 수</param>
        /// <param name="time">변환 시간</param>
        /// <param name="delay">딜레이 타임</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenBlink(Color color, int count, float time, float delay)
        {
            if (_materialScreenColor != null)
            {
                _materialScreenColor.color = color;
            }

            // One blink starts every time/(count-1) seconds, so the last blink starts exactly at
            // time; e.g. count 4, time 0.6 gives a start every 0.2 s. count 1 divides by zero, and
            // any blink past the first then starts at an infinite delay.
            float blinkDuration = time / (count - 1);
            // Each blink rises to alpha 1 in 0.02 s, then fades for 0.08 s, so one blink lasts
            // about 0.105 s. A spacing shorter than that makes blinks overlap.
            float flashHoldingTime = 0.02f;     //flash 유지 시간
            float flashFadeoutTime = 0.08f;     //flash 페이드 시간

            for (int i = 0; i < count; i++)
            {
                iTween.FadeTo(_sprRendererGObject, iTween.Hash("alpha", 1, "time", flashHoldingTime, "delay", delay ));
                // The extra 0.005 s makes the fade-out start after the rise has finished, so the
                // two tweens on the same object do not run at once.
                iTween.FadeTo(_sprRendererGObject, iTween.Hash("alpha", 0, "time", flashFadeoutTime, "delay", delay + flashHoldingTime + 0.005f));

                delay += blinkDuration;
            }
        }

        /// <summary>
        /// 모든 카메라에 화면 흔들기 주기
        /// </summary>
        /// <param name="amount">흔들림 정도 (x=x축으로 흔들기, y=y축으로 흔들기, z=z축으로 흔들기)</param>
        /// <param name="time">화면 흔들기 시간</param>
        /// <param name="delay">딜레이 타임</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenQuakeByAllCam(Vector3 amount, float time, float delay)
        {
            Camera[] tempCamList = Camera.allCameras;
            for (int i = 0; i < tempCamList.Length; i++)
            {
                ScreenQuake(amount, time, delay, tempCamList[i]);
            }
        }

        /// <summary>
        /// 입력된 카메라에 화면 흔들기 주기
        /// </summary>
        /// <param name="amount">흔들림 정도 (x=x축으로 흔들기, y=y축으로 흔들기, z=z축으로 흔들기)</param>
        /// <param name="time">화면 흔들기 시간</param>
        /// <param name="cam">흔들기를 수행할 카메라</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenQuake(Vector3 amount, float time, Camera cam)
        {
            ScreenQuake(amount, time, 0f, cam);
        }

        /// <summary>
        /// 입력된 카메라에 화면 흔들기 주기
        /// </summary>
        /// <param name="amount">흔들림 정도 (x=x축으로 흔들기, y=y축으로 흔들기, z=z축으로 흔들기)</param>
        /// <param name="time">화면 흔들기 시간</param>
        /// <param name="delay">딜레이 타임</param>
        /// <param name="cam">흔들기를 수행할 카메라</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenQuake(Vector3 amount, float time, float delay, Camera cam)
        {
            // islocal false shakes in world space, so a camera with a moving parent shakes around
            // its world position.
            iTween.ShakePosition(cam.gameObject, iTween.Hash("amount", amount, "time", time, "delay", delay, "islocal", false));
        }

        /// <summary>
        /// 카메라들을 '원래' size로 줌인 시키는 기능 (게임 도중 size가 바뀐 카메라만 해당)
        /// </summary>
        /// <param name="time">줌인 속도 (단위:초)</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenZoomInToOriginSize(float time)
        {
            // Only cameras that render to the screen and are not on the Dialog layer are moved, so
            // UI dialogs and render-texture cameras keep their size.
            foreach (Camera tagCam in Camera.allCameras)
            {
                if (tagCam.targetTexture == null && tagCam.gameObject.layer != LayerMask.NameToLayer("Dialog"))
                {
                    // A camera is restored only if one of the zoom coroutines recorded its size
                    // earlier; cameras never zoomed are skipped.
                    if (camOriginSizeList.ContainsKey(tagCam.name))
                    {
                        StartCoroutine(ScreenZoomInForInGameCo(camOriginSizeList[tagCam.name], time, tagCam, 0.0f));
                    }
                }
            }
        }

        /// <summary>
        /// 카메라들을 '원래' size로 줌인 시키는 기능 (게임 도중 size가 바뀐 카메라만 해당)
        /// </summary>
        /// <param name="time">줌인 속도 (단위:초)</param>
        /// <param name="delay">딜레이 타임</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenZoomInToOriginSize(float time, float delay)
        {
            foreach (Camera tagCam in Camera.allCameras)
            {
                if (tagCam.targetTexture == null && tagCam.gameObject.layer != LayerMask.NameToLayer("Dialog"))
                {
                    if (camOriginSizeList.ContainsKey(tagCam.name))
                    {
                        StartCoroutine(ScreenZoomInForInGameCo(camOriginSizeList[tagCam.name], time, tagCam, delay));
                    }
                }            
            }
        }

        /// <summary>
        /// 입력된 카메라를 입력된 배율만큼 줌인 시킨다.
        /// </summary>
        /// <param name="zoomRate">줌인 배율</param>
        /// <param name="time">줌인 속도 (단위:초)</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenZoomIn(float zoomRate, float time)
        {
            foreach (Camera tagCam in Camera.allCameras)
            {
                if (tagCam.targetTexture == null && tagCam.gameObject.layer != LayerMask.NameToLayer("Dialog"))
                {
                    // The target is the current size times the rate. A rate below 1 shrinks the
                    // orthographic size, which zooms in, and a rate above 1 zooms out.
                    StartCoroutine(ScreenZoomInForInGameCo(tagCam.orthographicSize * zoomRate, time, tagCam, 0.0f));    
                }
            }
        }

        /// <summary>
        /// 입력된 카메라를 입력된 배율만큼 줌인 시킨다.
        /// </summary>
        /// <param name="zoomRate">줌인 배율</param>
        /// <param name="time">줌인 속도 (단위:초)</param>
        /// <param name="delay">딜레이 타임</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenZoomIn(float zoomRate, float time, float delay)
        {
            foreach (Camera tagCam in Camera.allCameras)
            {
                if (tagCam.targetTexture == null && tagCam.gameObject.layer != LayerMask.NameToLayer("Dialog"))
                {
                    StartCoroutine(ScreenZoomInForInGameCo(tagCam.orthographicSize * zoomRate, time, tagCam, delay));
                }
            }
        }

        /// <summary>
        /// 입력된 카메라를 줌인시키는 코루틴 (zoom rate 가 아니라 타겟 사이즈를 지정해줘야 함.)
        /// </summary>
        /// <param name="targetSize">줌인 최종 size 크기</param>
        /// <param name="time">줌인 속도 (단위:초)</param>
        /// <param name="delay">딜레이 타임</param>
        private IEnumerator ScreenZoomInForInGameCo(float targetSize, float time, Camera cam, float delay)
        {
            if (delay > 0f)
            {
                yield return new WaitForSeconds(delay);
            }

            // The size is recorded only the first time a camera is zoomed, so chained zooms still
            // restore to the size before any zoom. Entries are keyed by camera name, so cameras
            // sharing a name share one record.
            if (!camOriginSizeList.ContainsKey(cam.name))
            {
                camOriginSizeList.Add(cam.name, cam.orthographicSize);
            }

            float originSize = cam.orthographicSize;
            // time 0 gives an infinite or NaN rate. Infinity snaps to the target on the first
            // check; NaN (target equal to current) never passes that check, so the loop never
            // ends.
            float zoomSizePerSec = (targetSize - originSize) / time;
            // The first step is one frame ahead, so the size reaches the target after about time
            // seconds of scaled frames.
            float addedZoomSizePerFrame = originSize + zoomSizePerSec * Time.deltaTime;

            while(true)
            {
                // The direction test picks which overshoot ends the loop; a size already at the
                // target ends it at once. The last frame sets the target exactly, so the size never
                // stops short or past it.
                if( (targetSize > originSize && addedZoomSizePerFrame > targetSize) || (targetSize <= originSize && addedZoomSizePerFrame <= targetSize) )
                {
                    cam.orthographicSize = targetSize;
                    break;
                }
                else
                {
                    cam.orthographicSize = addedZoomSizePerFrame;
                    // The step uses this frame's deltaTime, so the zoom follows Time.timeScale.
                    addedZoomSizePerFrame += zoomSizePerSec * Time.deltaTime;
                }

                yield return null;
            }        
        }

        /// <summary>
        /// 카메라들을 '원래' position으로 이동시키는 기능 (게임 도중 position이 바뀐 카메라만 해당)
        /// </summary>
        /// <param name="time">이동 속도 (단위:초)</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenMoveToOriginPos(float time)
        {
            foreach (Camera tagCam in Camera.allCameras)
            {
                if (tagCam.targetTexture == null && tagCam.gameObject.layer != LayerMask.NameToLayer("Dialog"))
                {
                    if (camOriginPosList.ContainsKey(tagCam.name))
                    {
                        StartCoroutine(ScreenMoveForInGameCo(camOriginPosList[tagCam.name], time, tagCam, 0.0f));
                    }
                }
            }
        }

        /// <summary>
        /// 카메라들을 '원래' position으로 이동시키는 기능 (게임 도중 position이 바뀐 카메라만 해당)
        /// </summary>
        /// <param name="time">이동 속도 (단위:초)</param>
        /// <param name="delay">딜레이 타임</param>
        /// <returns>void (N/A)</returns> 
        public void ScreenMoveToOriginPos(float time, float delay)
        {
            foreach (Camera tagCam in Camera.allCameras)
            {
                if (tagCam.targetTexture == null && tagCam.gameObject.layer != LayerMask.NameToLayer("Dialog"))
                {
                    if (camOriginPosList.ContainsKey(tagCam.name))
                    {
                        StartCoroutine(ScreenMoveForInGameCo(camOriginPosList[tagCam.name], time, tagCam, delay));
                    }
                }
            }
        }

        /// <summary>
        /// 입력된 카메라를 입력된 위치대로 이동시키는 기능
        /// </summary>
        /// <param name="zoomPos">이동 값</param>
        /// <param name="time">이동 속도</param>
        /// <returns>void (N/A)</returns>
        public void ScreenMove(Vector3 zoomPos, float time)
        {
            foreach (Camera tagCam in Camera.allCameras)
            {
                if (tagCam.targetTexture == null && tagCam.gameObject.layer != LayerMask.NameToLayer("Dialog"))
                {
                    StartCoroutine(ScreenMoveForInGameCo(zoomPos, time, tagCam, 0.0f));
                }
            }
        }

        /// <summary>
        /// 입력된 카메라를 입력된 위치대로 이동시키는 기능
        /// </summary>
        /// <param name="zoomPos">이동 값</param>
        /// <param name="time">이동 속도</param>
        /// <param name="delay">딜레이 타임</param>
        /// <returns>void (N/A)</returns>
        public void ScreenMove(Vector3 zoomPos, float time, float delay)
        {
            foreach (Camera tagCam in Camera.allCameras)
            {
                if (tagCam.targetTexture == null && tagCam.gameObject.layer != LayerMask.NameToLayer("Dialog"))
                {
                    StartCoroutine(ScreenMoveForInGameCo(zoomPos, time, tagCam, delay));
                }
            }
        }

        /// <summary>
        /// 입력된 카메라를 이동시키도록 하는 코루틴 (배율이 아니라 타겟 위치를 지정해 줘야 함.)
        /// </summary>
        /// <param name="targetPos">이동 최종 위치</param>
        /// <param name="time">이동 속도</param>
        /// <param name="delay">딜레이 타임</param>
        private IEnumerator ScreenMoveForInGameCo(Vector3 targetPos, float time, Camera cam, float delay)
        {
            if (delay > 0f)
            {
                yield return new WaitForSeconds(delay);
            }

            // As with the size cache, only the first move of a camera stores its origin; the
            // position is local, so it is restored relative to the parent.
            if (!camOriginPosList.ContainsKey(cam.name))
            {
                camOriginPosList.Add(cam.name, cam.transform.localPosition);
            }

            Vector3 originPos = cam.transform.localPosition;
            // Units per second; time 0 divides by zero the same way as the zoom coroutine.
            Vector3 moveSizePerSec = (targetPos - originPos) / time;
            Vector3 addedMoveSizePerFrame = moveSizePerSec * Time.deltaTime;

            // Vector3.Distance is never negative, so Mathf.Abs changes nothing here.
            float targetDistance = Mathf.Abs(Vector3.Distance(originPos, targetPos));
            float curDistance = 0;

            while (true)
            {
                curDistance = Mathf.Abs(Vector3.Distance(originPos, cam.transform.localPosition));

                // The loop ends when the camera reaches or passes the target distance from the
                // origin, at once when it is already at the target. The position is rebuilt from
                // originPos each frame, so any other script moving the camera during the pan is
                // overwritten.
                if (targetDistance <= curDistance)
                {
                    cam.transform.localPosition = targetPos;
                    break;
                }
                else
                {
                    // The offset grows from one frame's step, so the first frame already moves one
                    // step.
                    cam.transform.localPosition = originPos + addedMoveSizePerFrame;
                    addedMoveSizePerFrame += moveSizePerSec * Time.deltaTime;
                }

                yield return null;
            }
        }

        /// <summary>
        /// 특정 초 동안만 slow motion 실행
        /// </summary>
        /// <param name="slowScale">Slow motion 배율</param>
        /// <param name="time">Slow motion 실행 시간</param>
        /// <returns>void (N/A)</returns> 
        public void SlowMotion(float slowScale, float time)
        {
            StartCoroutine(SlowMotionCo(slowScale, time, 0f));
        }

        /// <summary>
        /// 특정 초 delay 후에 slow motion 실행
        /// </summary>
        /// <param name="slowScale">Slow motion 배율</param>
        /// <param name="time">Slow motion 실행 시간</param>
        /// <param name="delay">딜레이 시간</param>
        /// <returns>void (N/A)</returns> 
        public void SlowMotion(float slowScale, float time, float delay)
        {
            StartCoroutine(SlowMotionCo(slowScale, time, delay));
        }

        /// <summary>
        /// 게임 전체 slow motion 코루틴
        /// </summary>
        /// <param name="slowScale">Slow motion 배율</param>
        /// <param name="time">Slow motion 실행 시간</param>
        /// <param name="delay">Delay 시간</param>
        private IEnumerator SlowMotionCo(float slowScale, float time, float delay)
        {
            if (delay > 0f)
            {
                yield return new WaitForSeconds(delay);
            }

            float addedDeltaTime = 0;       //update 가 몇 번 실행됐는지 알기 위함
            // The count advances by real (unscaled) frame time, so time 1 ends after about one
            // second at any frame rate, whatever slowScale is.
            // A timeScale of 0 still ends, since the counter does not depend on deltaTime. Two
            // overlapping slow motions both reset the scale to 1 when each ends.
            Time.timeScale = slowScale;

            while (true)
            {
                addedDeltaTime += Time.unscaledDeltaTime;

                if (addedDeltaTime > time)
                {
                    // Always restores 1, not the scale that was in effect before.
                    Time.timeScale = 1f;
                    break;
                }

                yield return null;
            }
        }
    }
}
