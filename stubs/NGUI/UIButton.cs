// Stand-in for NGUI's UIButton: on the OnClick message (sent to the clicked object), runs its onClick delegates while enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    /// <summary>Called in order on a click; see EventDelegate.Execute.</summary>
    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] protected bool _isEnabled = true;

    /// <summary>Whether the button takes clicks; false also while the component itself is disabled, as in NGUI.</summary>
    public bool isEnabled
    {
        get { return _isEnabled && enabled; }
        set { _isEnabled = value; }
    }

    void OnClick()
    {
        if (!isEnabled || !gameObject.activeInHierarchy) return;
        EventDelegate.Execute(onClick);
    }
}
