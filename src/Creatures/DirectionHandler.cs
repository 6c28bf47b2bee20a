using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The dungeon's presentation settings, and the main camera's shakes and zoom.
    /// </summary>
    public class DirectionHandler : MonoBehaviour
    {
        public DirectionSkillValue skillValue = new DirectionSkillValue();
        public DirectionCreatureValue creatureValue = new DirectionCreatureValue();
        public float _cameraResetTime = 0.5f;

        /// <summary>
        /// Called when a big boss's entrance is over; without it the entrance stops short.
        /// </summary>
        public VoidCallback _onCompleteBigBossApeear;

        private float _mainCameraOrthoSize;

        /// <summary>
        /// The main camera's size as the dungeon set it up, which zooms return to.
        /// </summary>
        public float mainCameraOrthoSize { get { return _mainCameraOrthoSize; } }

        /// <summary>
        /// After the main camera's FullScreen has fitted it to the screen.
        /// </summary>
        void Start()
        {
            if (Camera.main != null)
            {
                _mainCameraOrthoSize = Camera.main.orthographicSize;
            }
        }

        public void ProduceShakeCamera(CameraShakeType shakeType, float x, float y, float time, iTween.LoopType loopType)
        {
            iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("x", x, "y", y, "time", time, "islocal", true, "looptype", loopType));
        }

        /// <summary>
        /// Tweens the main camera's size back to mainCameraOrthoSize through its CameraOrthoZoom.
        /// </summary>
        public void ResetCameraOrthoSize()
        {
            Camera mainCamera = Camera.main;
            iTween.ValueTo(mainCamera.gameObject, iTween.Hash("from", mainCamera.orthographicSize, "to", _mainCameraOrthoSize, "time", _cameraResetTime, "onupdate", "OnUpdateOrthoSize"));
        }
    }
}
