// Stand-in for NGUI's UIProgressBar: keeps its fill value, clamped to 0..1; nothing is drawn.
using UnityEngine;

public class UIProgressBar : UIWidget
{
    [SerializeField] protected float _value = 1f;

    /// <summary>How full the bar is, from 0 to 1; values outside are clamped.</summary>
    public float value
    {
        get { return _value; }
        set { _value = Mathf.Clamp01(value); }
    }
}
