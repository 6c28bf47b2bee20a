// Stand-in for NGUI's TweenAlpha: fades the alpha of its object's widget or panel, on unscaled time as NGUI's tweens do by default.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float duration = 1f;

    float _factor;
    UIRect _rect;

    void Update()
    {
        _factor += Time.unscaledDeltaTime / duration;
        if (_factor < 1f)
        {
            _rect.alpha = Mathf.Lerp(from, to, _factor);
            return;
        }
        _rect.alpha = to;
        enabled = false;
    }

    /// <summary>Fades the object's widget or panel from its alpha now to the given one over the duration (at once when it is 0).</summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>();
        if (tween == null) tween = go.AddComponent<TweenAlpha>();
        tween._rect = go.GetComponent<UIRect>();
        tween.from = tween._rect.alpha;
        tween.to = alpha;
        tween.duration = duration;
        tween._factor = 0f;
        tween.enabled = duration > 0f;
        if (duration <= 0f) tween._rect.alpha = alpha;
        return tween;
    }
}
