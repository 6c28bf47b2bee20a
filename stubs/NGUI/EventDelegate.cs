// Stand-in for NGUI's EventDelegate: a callback held in a list (UIButton.onClick and the like), run in order, one-shot ones dropped after their call.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback _callback;

    /// <summary>When true, Execute(list) removes this delegate from the list after calling it.</summary>
    public bool oneShot;

    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    /// <summary>Calls the callback, if there is one.</summary>
    public void Execute()
    {
        if (_callback != null) _callback();
    }

    internal bool Holds(Callback call)
    {
        return _callback != null && _callback.Equals(call);
    }

    /// <summary>
    /// Calls the delegates of the list in order and removes the one-shot ones once called. The walk is over the delegates
    /// the list held when it began: one that an earlier callback removed is skipped, one added meanwhile runs next time.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del == null || !list.Contains(del)) continue;
            del.Execute();
            if (del.oneShot) list.Remove(del);
        }
    }

    /// <summary>Adds the callback (not one-shot) unless the list holds it already; returns its delegate.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    /// <summary>Adds the callback unless the list holds it already (then the delegate there is returned unchanged).</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate del in list)
            if (del != null && del.Holds(callback)) return del;
        EventDelegate added = new EventDelegate(callback);
        added.oneShot = oneShot;
        list.Add(added);
        return added;
    }
}
