/*
 * Sets the attached camera's orthographic size to the given value, ignoring calls while the
 * dungeon UI is paused.
 */
using UnityEngine;

namespace Creatures
{
    public class CameraOrthoZoom : MonoBehaviour
    {
        private Camera _camera;

        private void Awake()
        {
            _camera = GetComponent<Camera>();
        }

        public void OnUpdateOrthoSize(float orthoSize)
        {
            if (GameHandler.dungeonUI.isPause) { return; }
            _camera.orthographicSize = orthoSize;
        }
    }
}
