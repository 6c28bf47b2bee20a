using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// 풀스크린 지원
    /// 16:9 해상도를 지원하지 않는 디바이스에 FoV를 부여해 16:9로 바꿔줌
    /// </summary>
    public class FullScreen : MonoBehaviour 
    {
        #region Fields

        /// <summary>
        /// The 3:5 default is the base width to height ratio, not 16:9.
        /// </summary>
        public int nPerWidth = 3;
        public int nPerHeight = 5;
        Camera _camera;
    	float _originOrthoSize;
    	float _originFieldOfView;

        #endregion

        #region Event methods

        /// <summary>
        /// Original sizes are saved in Awake so the scaling in Start multiplies the inspector
        /// values and never compounds.
        /// </summary>
        void Awake () 
    	{
            //카메라 오브젝트에 부착하는 스크립트이므로 카메라를 스크립트 멤버변수로 받아옴
            _camera = GetComponent<Camera>();
    		_originOrthoSize = _camera.orthographicSize;
    		_originFieldOfView = _camera.fieldOfView;
        }

        void Start() 
        {
            UpdateResolution();
        }

        #endregion

        #region Private methods

        void UpdateResolution()
        {
            //스크린 설정 부분의 타겟 프레임을 설정
    		Application.targetFrameRate = GSingleton<FpsManager>.instance.gameFPS;

    		// Integer division: the width and height are cut to whole units before becoming float.
    		// Together with the 3:5 ratio, e.g. 1080x1920 gives 360 against 384, which counts as
    		// narrower than the base.
    		float windowAspect = Screen.width / nPerWidth;
    		float screenAspect = Screen.height / nPerHeight;

            // Screens as wide as the base ratio or wider keep the camera as is and only reapply
            // the resolution with the chosen refresh rate.
            if (windowAspect >= screenAspect) //해상도 비율 
            {
    			//16:9 보다 가로가 긴 폰은 해상도를 바꿔줌
    			Screen.SetResolution ( Screen.width, Screen.height, true, GSingleton<FpsManager>.instance.gameFPS );
            }
    		else if (windowAspect < screenAspect && null == _camera.targetTexture ) 
    		{
    			//가로가 16:9 보다 작으면 카메라의 FoV를 통해 보이는 영역을 줄여줌, but 카메라에 타겟 텍스처가 있다면 FoV 조정은 무시한다.
    			_camera.orthographicSize = screenAspect / windowAspect * _originOrthoSize;
    			// The ratio is above 1 here, so the view widens to keep the base width visible;
    			// e.g. 384/360 makes the sizes 1.067 times larger.
    			_camera.fieldOfView = screenAspect / windowAspect * _originFieldOfView;			
    		}
        }

        #endregion
    }
}
