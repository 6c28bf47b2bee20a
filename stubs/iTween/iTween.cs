// Stand-in for iTween: tweens driven by the engine's Update on game time, sending their onupdate callback by name with SendMessage (ValueTo only).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    #region One tween
    /// <summary>The arguments.</summary>
    Hashtable _args;
    /// <summary>Applies an eased percentage (0 at the start, 1 at the end); the flag is true at the end.</summary>
    Action<float, bool> _apply;
    float _time;
    float _elapsed;

    void Update()
    {
        _elapsed += Time.deltaTime;
        float t = _time > 0f ? _elapsed / _time : 1f;
        if (t < 1f - 1e-4f)     // the slack absorbs the rounding of summed frame times
        {
            _apply(EaseOutExpo(t), false);
            return;
        }
        _apply(1f, true);
        Destroy(this);
    }

    void SendValue(float value)
    {
        string method = _args["onupdate"] as string;
        if (string.IsNullOrEmpty(method)) return;
        gameObject.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
    }
    #endregion

    #region Starting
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
    /// Tweens a float from "from" to "to" over "time" seconds (default 1) of game time, eased by iTween's default
    /// easeOutExpo. Each frame sends "onupdate" with the value to the target; at the end (after a last "onupdate" with
    /// exactly "to") the iTween component goes. Value tweens do not stop other tweens on the object.
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        if (target == null || args == null)
        {
            Debug.LogError("iTween.ValueTo needs a target and arguments.");
            return;
        }
        if (!args.ContainsKey("from") || !args.ContainsKey("to"))
        {
            Debug.LogError("iTween.ValueTo needs \"from\" and \"to\" values.");
            return;
        }
        float from = ToFloat(args["from"]), to = ToFloat(args["to"]);
        iTween tween = Launch(target, args);
        tween._apply = (percentage, end) => tween.SendValue(end ? to : from + (to - from) * percentage);
    }

    static iTween Launch(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween._args = args;
        tween._time = args.ContainsKey("time") ? ToFloat(args["time"]) : 1f;
        return tween;
    }

    static float ToFloat(object value)
    {
        return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
    }
    #endregion

    #region Easing
    /// <summary>easeOutExpo, iTween's default: fast, then slowing hard towards the end (the real curve, not an approximation).</summary>
    static float EaseOutExpo(float t)
    {
        return 1f - (float)Math.Pow(2.0, -10.0 * t);
    }
    #endregion
}
