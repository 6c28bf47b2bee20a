// Stand-in for NGUI's UIScrollView: nothing is dragged here, so its content stays where it is put; its momentum is kept
// and ResetPosition stops it.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public Vector3 currentMomentum = Vector3.zero;

    public void ResetPosition()
    {
        currentMomentum = Vector3.zero;
    }
}
