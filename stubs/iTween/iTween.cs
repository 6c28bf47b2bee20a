// Stand-in for iTween: tweens driven by the engine's Update on game time, calling their callbacks by name with SendMessage (ValueTo, MoveTo, ScaleTo, ShakePosition, ColorTo, FadeTo and Stop).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInQuart,
        easeOutQuart,
        easeOutExpo,
        easeOutBack,
        easeInOutBounce,
        linear,
    }

    /// <summary>Only none is carried out: a tween runs once.</summary>
    public enum LoopType
    {
        none,
    }

    #region One tween
    /// <summary>The kind of tween ("value") and what it tweens ("float"); Stop(target, type) matches the start of the two joined.</summary>
    string _type;
    string _method;
    /// <summary>The arguments, keys lower-cased.</summary>
    Hashtable _args;
    /// <summary>Applies an eased percentage (0 at the start, 1 at the end; easeOutBack passes 1 on the way); the flag is true at the end.</summary>
    Action<float, bool> _apply;
    /// <summary>Reads where the tween starts from, once its delay is over.</summary>
    Action _begin;
    Func<float, float> _ease;
    float _time;
    float _delayLeft;
    float _elapsed;
    bool _ignoreTimeScale;
    bool _finished;

    void Update()
    {
        if (_finished) return;
        if (_apply == null)
        {
            // A copy made by Instantiate carries no tween.
            Dispose();
            return;
        }
        float dt = _ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (_delayLeft > 0f)
        {
            _delayLeft -= dt;
            if (_delayLeft > 0f) return;
            dt = -_delayLeft;
            _delayLeft = 0f;
        }
        if (_begin != null)
        {
            _begin();
            _begin = null;
        }
        _elapsed += dt;
        float t = _time > 0f ? _elapsed / _time : 1f;
        if (t < 1f - 1e-4f)     // the slack absorbs the rounding of summed frame times
        {
            _apply(_ease(t), false);
            return;
        }
        _apply(1f, true);
        _finished = true;
        Dispose();
        CallBack("oncomplete");
    }

    void Dispose()
    {
        _finished = true;
        Destroy(this);
    }

    /// <summary>Sends the named callback (with its "...params" value when given) to its "...target" object, the tween's own by default.</summary>
    void CallBack(string callback)
    {
        string method = _args[callback] as string;
        if (string.IsNullOrEmpty(method)) return;
        GameObject target = CallbackTarget(callback + "target");
        if (target == null) return;
        if (_args.ContainsKey(callback + "params"))
            target.SendMessage(method, _args[callback + "params"], SendMessageOptions.DontRequireReceiver);
        else
            target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
    }

    GameObject CallbackTarget(string key)
    {
        object target = _args[key];
        if (target is GameObject) return (GameObject)target;
        if (target is Component) return ((Component)target).gameObject;
        return gameObject;
    }

    void SendValue(float value)
    {
        string method = _args["onupdate"] as string;
        if (string.IsNullOrEmpty(method)) return;
        GameObject target = CallbackTarget("onupdatetarget");
        if (target != null) target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
    }
    #endregion

    #region Starting and stopping
    /// <summary>A Hashtable of the arguments taken as key, value pairs; null (with an error) for an odd count.</summary>
    public static Hashtable Hash(params object[] args)
    {
        if (args == null || args.Length % 2 != 0)
        {
            Debug.LogError("iTween.Hash requires an even number of arguments (key, value pairs).");
            return null;
        }
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>
    /// Tweens a float from "from" to "to" over "time" seconds (default 1) of game time ("ignoretimescale" true: unscaled
    /// time), after "delay" seconds, eased by "easetype". Each frame sends "onupdate" with the value to "onupdatetarget";
    /// at the end (after a last "onupdate" with exactly "to") sends "oncomplete" with "oncompleteparams", if given, to
    /// "oncompletetarget", and the iTween component goes. Keys are matched whatever their case. Value tweens do not
    /// stop other tweens on the object.
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        if (target == null || args == null)
        {
            Debug.LogError("iTween.ValueTo needs a target and arguments.");
            return;
        }
        args = CleanArgs(args);
        if (!args.ContainsKey("from") || !args.ContainsKey("to"))
        {
            Debug.LogError("iTween.ValueTo needs \"from\" and \"to\" values.");
            return;
        }
        float from = ToFloat(args["from"]), to = ToFloat(args["to"]);
        iTween tween = Launch(target, args, "value", "float");
        tween._apply = (percentage, end) => tween.SendValue(end ? to : from + (to - from) * percentage);
    }

    /// <summary>
    /// Moves the object to "position" (or to "x", "y", "z", the other axes staying) from where it is once the "delay" is
    /// over, over "time" seconds eased by "easetype"; "islocal" true moves its local position. Callbacks as ValueTo's.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        args = CleanArgs(args);
        Transform t = target.transform;
        bool isLocal = IsLocal(args);
        Vector3 from = Vector3.zero, to = Vector3.zero;
        iTween tween = Launch(target, args, "move", "to");
        tween._begin = () =>
        {
            from = isLocal ? t.localPosition : t.position;
            to = Target(args, "position", from);
        };
        tween._apply = (percentage, end) =>
        {
            Vector3 position = end ? to : from + (to - from) * percentage;
            if (isLocal) t.localPosition = position;
            else t.position = position;
        };
    }

    /// <summary>Scales the object to "scale" (or to "x", "y", "z", the other axes staying), as MoveTo moves it.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        args = CleanArgs(args);
        Transform t = target.transform;
        Vector3 from = Vector3.zero, to = Vector3.zero;
        iTween tween = Launch(target, args, "scale", "to");
        tween._begin = () =>
        {
            from = t.localScale;
            to = Target(args, "scale", from);
        };
        tween._apply = (percentage, end) => t.localScale = end ? to : from + (to - from) * percentage;
    }

    /// <summary>
    /// Shakes the object about where it is, by up to "amount" (or "x", "y", "z") each way, less and less over "time"
    /// seconds, then puts it back; "islocal" true shakes its local position. Shakes run once ("looptype" is not carried out).
    /// </summary>
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        args = CleanArgs(args);
        Transform t = target.transform;
        bool isLocal = IsLocal(args);
        Vector3 amount = Target(args, "amount", Vector3.zero);
        Vector3 start = Vector3.zero;
        iTween tween = Launch(target, args, "shake", "position");
        tween._ease = percentage => percentage;
        tween._begin = () => start = isLocal ? t.localPosition : t.position;
        tween._apply = (percentage, end) =>
        {
            Vector3 position = start;
            if (!end)
            {
                Vector3 shake = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
                position += Vector3.Scale(amount, shake) * (1f - percentage);
            }
            if (isLocal) t.localPosition = position;
            else t.position = position;
        };
    }

    /// <summary>Turns the colour of the object's renderer's material to the colour over the time, eased as iTween's default.</summary>
    public static void ColorTo(GameObject target, Color color, float time)
    {
        TweenColor(target, Hash("time", time), "to", from => color);
    }

    /// <summary>Turns the alpha of the object's renderer's material to "alpha", the colour staying, as ColorTo does.</summary>
    public static void FadeTo(GameObject target, Hashtable args)
    {
        args = CleanArgs(args);
        float alpha = ToFloat(args["alpha"]);
        TweenColor(target, args, "fade", from => new Color(from.r, from.g, from.b, alpha));
    }

    static void TweenColor(GameObject target, Hashtable args, string method, Func<Color, Color> toOf)
    {
        Material material = target.GetComponent<Renderer>().material;
        Color from = Color.clear, to = Color.clear;
        iTween tween = Launch(target, args, "color", method);
        tween._begin = () =>
        {
            from = material.color;
            to = toOf(from);
        };
        tween._apply = (percentage, end) => material.color = end ? to : Color.Lerp(from, to, percentage);
    }

    /// <summary>Stops and removes every tween on the target.</summary>
    public static void Stop(GameObject target)
    {
        Stop(target, "");
    }

    /// <summary>Stops and removes the tweens on the target whose type (and what they tween) starts with <paramref name="type"/>, whatever its case: "value" stops ValueTo tweens.</summary>
    public static void Stop(GameObject target, string type)
    {
        if (target == null) return;
        type = type ?? "";
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            if (tween._finished) continue;
            string kind = (tween._type ?? "") + (tween._method ?? "");
            if (kind.StartsWith(type, StringComparison.OrdinalIgnoreCase)) tween.Dispose();
        }
    }

    static iTween Launch(GameObject target, Hashtable args, string type, string method)
    {
        iTween tween = target.AddComponent<iTween>();
        tween._type = type;
        tween._method = method;
        tween._args = args;
        tween._time = args.ContainsKey("time") ? ToFloat(args["time"]) : 1f;
        tween._delayLeft = args.ContainsKey("delay") ? ToFloat(args["delay"]) : 0f;
        tween._ignoreTimeScale = args["ignoretimescale"] is bool && (bool)args["ignoretimescale"];
        tween._ease = Easing(args["easetype"]);
        return tween;
    }

    static bool IsLocal(Hashtable args)
    {
        return args["islocal"] is bool && (bool)args["islocal"];
    }

    /// <summary>The Vector3 under the key, else "x", "y" and "z" in place of the current vector's.</summary>
    static Vector3 Target(Hashtable args, string key, Vector3 current)
    {
        if (args[key] is Vector3) return (Vector3)args[key];
        if (args.ContainsKey("x")) current.x = ToFloat(args["x"]);
        if (args.ContainsKey("y")) current.y = ToFloat(args["y"]);
        if (args.ContainsKey("z")) current.z = ToFloat(args["z"]);
        return current;
    }

    /// <summary>The arguments with their string keys lower-cased.</summary>
    static Hashtable CleanArgs(Hashtable args)
    {
        Hashtable clean = new Hashtable(args.Count);
        foreach (DictionaryEntry e in args)
        {
            string key = e.Key as string;
            clean[key != null ? key.ToLowerInvariant() : e.Key] = e.Value;
        }
        return clean;
    }

    static float ToFloat(object value)
    {
        return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
    }
    #endregion

    #region Easing
    /// <summary>The easing function of an EaseType or its name (any case); easeOutExpo, iTween's default, when none is given.</summary>
    static Func<float, float> Easing(object easeType)
    {
        EaseType ease = EaseType.easeOutExpo;
        if (easeType is EaseType) ease = (EaseType)easeType;
        else if (easeType is string && !Enum.TryParse((string)easeType, true, out ease))
        {
            Debug.LogWarning("iTween: ease type '" + easeType + "' is not carried out here; easeOutExpo is used.");
            ease = EaseType.easeOutExpo;
        }
        switch (ease)
        {
            case EaseType.linear: return t => t;
            case EaseType.easeInQuad: return t => t * t;
            case EaseType.easeOutQuad: return t => t * (2f - t);
            case EaseType.easeInOutQuad: return t => t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            case EaseType.easeInQuart: return t => t * t * t * t;
            case EaseType.easeOutQuart: return t => 1f - (1f - t) * (1f - t) * (1f - t) * (1f - t);
            case EaseType.easeOutBack:
                // Overshoots the end a little (by about 10%) before settling on it.
                const float s = 1.70158f;
                return t => 1f + (s + 1f) * (t - 1f) * (t - 1f) * (t - 1f) + s * (t - 1f) * (t - 1f);
            case EaseType.easeInOutBounce:
                return t => t < 0.5f ? (1f - BounceOut(1f - 2f * t)) * 0.5f : (1f + BounceOut(2f * t - 1f)) * 0.5f;
            default:
                // easeOutExpo: fast, then slowing hard towards the end (the real curve, not an approximation).
                return t => 1f - (float)Math.Pow(2.0, -10.0 * t);
        }
    }

    /// <summary>A ball dropped on the floor: bounces lower and lower, ending at 1.</summary>
    static float BounceOut(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }
    #endregion
}
