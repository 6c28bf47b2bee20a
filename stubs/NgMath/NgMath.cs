// Stand-in for NgMath, the maths helpers of an effects toolkit: the easing functions the big boss entrance asks for.
public class NgMath
{
    public enum EaseType
    {
        easeInQuart,
        easeOutQuart,
        easeOutBack,
    }

    /// <summary>The value from start to end as the time goes from 0 to 1.</summary>
    public delegate float EasingFunction(float start, float end, float value);

    /// <summary>Null for an ease type that is not carried out here.</summary>
    public static EasingFunction GetEasingFunction(EaseType easeType)
    {
        switch (easeType)
        {
            case EaseType.easeInQuart: return EaseInQuart;
            case EaseType.easeOutQuart: return EaseOutQuart;
            case EaseType.easeOutBack: return EaseOutBack;
        }
        return null;
    }

    static float EaseInQuart(float start, float end, float value)
    {
        return start + (end - start) * value * value * value * value;
    }

    static float EaseOutQuart(float start, float end, float value)
    {
        value -= 1f;
        return start + (end - start) * (1f - value * value * value * value);
    }

    /// <summary>Goes past the end a little before settling on it.</summary>
    static float EaseOutBack(float start, float end, float value)
    {
        const float s = 1.70158f;
        value -= 1f;
        return start + (end - start) * (value * value * ((s + 1f) * value + s) + 1f);
    }
}
