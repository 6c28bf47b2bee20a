using UnityEngine;

/// <summary>
/// Keeps an orthographic camera's size matched to the screen height covered by its viewport.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Orthographic Camera")]
public class UIOrthoCamera : MonoBehaviour
{
    Camera mCam;
    Transform mTrans;

    void Start()
    {
        mCam = GetComponent<Camera>();
        mTrans = transform;
         
        // Force the camera into orthographic mode
        mCam.orthographic = true;
    }

    void Update()
    {
        // Every frame adjust the size values, assuming the camera rotation is fixed
        float y1 = mCam.rect.yMin * Screen.height;
        float y2 = mCam.rect.yMax * Screen.height;

        // Half the viewport's pixel height, scaled by the transform, so with a 1080-pixel screen,
        // a full viewport and scale 1 the size is 540.
        float adjustedScreenHeight = (y2 - y1) * 0.5f * mTrans.lossyScale.y;

        // Assigns only on a real change, so equal values are not written every frame.
        if (!Mathf.Approximately(mCam.orthographicSize, adjustedScreenHeight))
        {
            mCam.orthographicSize = adjustedScreenHeight;
        }
    }
}
