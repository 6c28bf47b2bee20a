/*
 * Forwards calls from C# into the Android Java side through Unity's AndroidJavaClass and
 * AndroidJavaObject. The Call and CallStatic pairs look up the current activity from the
 * com.unity3d.player.UnityPlayer class on every call. They invoke the named method through it and
 * dispose both Java references before returning. The two pool methods instead keep one Java object
 * per class name in a static dictionary they share, and reuse it for static calls; one of them
 * posts the call to the Android UI thread.
 */
using Creatures;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class AndroidProxy : GSingleton<AndroidProxy>
{
    /// <summary>
    /// Keyed by Java class name. Entries are added on first use by either pool method and are
    /// neither removed nor disposed here, so each class keeps one instance for the life of the
    /// process.
    /// </summary>
    private static Dictionary<string, AndroidJavaObject> javaObjPool = new Dictionary<string, AndroidJavaObject>();

    /// <summary>
    /// Because of Conditional, calls to this method, including the evaluation of their arguments,
    /// are left out of builds where UNITY_ANDROID is not defined. At run time it also does nothing
    /// off mobile platforms or when there is no current activity.
    /// </summary>
    [Conditional("UNITY_ANDROID")]
    public static void Call(string methodName, params object[] args)
    {
        if (Application.isMobilePlatform)
        {
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    if (activity != null)
                    {
                        activity.Call(methodName, args);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Not marked Conditional, so it compiles everywhere. Off mobile it returns default(T), for
    /// example 0 for int or null for string, without touching Java.
    /// </summary>
    public static T Call<T>(string methodName, params object[] args)
    {
        if (!Application.isMobilePlatform)
        {
            return default(T);
        }
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The nested try/finally blocks dispose the activity and then the UnityPlayer class even
        // when the Java call throws; the exception still reaches the caller.
        try
        {
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            try
            {
                return activity.Call<T>(methodName, args);
            }
            finally
            {
                if (activity != null)
                {
                    activity.Dispose();
                }
            }
        }
        finally
        {
            if (unityPlayer != null)
            {
                unityPlayer.Dispose();
            }
        }
    }

    [Conditional("UNITY_ANDROID")]
    public static void CallStatic(string methodName, params object[] args)
    {
        if (Application.isMobilePlatform)
        {
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // Invokes a static method of the activity's Java class, resolved through the
                    // activity object.
                    activity.CallStatic(methodName, args);
                }
            }
        }
    }

    public static T CallStatic<T>(string methodName, params object[] args)
    {
        if (!Application.isMobilePlatform)
        {
            return default(T);
        }
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        try
        {
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            try
            {
                return activity.CallStatic<T>(methodName, args);
            }
            finally
            {
                if (activity != null)
                {
                    activity.Dispose();
                }
            }
        }
        finally
        {
            if (unityPlayer != null)
            {
                unityPlayer.Dispose();
            }
        }
    }

    [Conditional("UNITY_ANDROID")]
    public static void CallStaticPool(string className, string methodName, params object[] args)
    {
        // No platform check is made here. Any exception from creating the object or calling the
        // method is caught and discarded, so callers get no signal that the call failed.
        try
        {
            AndroidJavaObject bridge;
            if (javaObjPool.ContainsKey(className))
            {
                bridge = javaObjPool[className];
            }
            else
            {
                // Created with the no-argument constructor. If this throws, Add is never reached,
                // so nothing is stored and the next call tries again.
                bridge = new AndroidJavaObject(className, new object[0]);
                javaObjPool.Add(className, bridge);
            }
            bridge.CallStatic(methodName, args);
        }
        catch (Exception)
        {
        }
    }

    [Conditional("UNITY_ANDROID")]
    public static void CallStaticPoolOnUiThread(string className, string methodName, params object[] args)
    {
        try
        {
            AndroidJavaObject bridge;
            if (javaObjPool.ContainsKey(className))
            {
                bridge = javaObjPool[className];
            }
            else
            {
                bridge = new AndroidJavaObject(className, new object[0]);
                javaObjPool.Add(className, bridge);
            }
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // The lambda captures bridge, methodName and args and runs later on the
                    // Android UI thread, so an exception it throws there is outside this try
                    // block.
                    activity.Call("runOnUiThread", new object[] { new AndroidJavaRunnable(() => bridge.CallStatic(methodName, args)) });
                }
            }
        }
        catch (Exception)
        {
        }
    }
}
