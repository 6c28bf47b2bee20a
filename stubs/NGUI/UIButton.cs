// Stand-in for NGUI's UIButton: on the OnClick message (sent to the clicked object), runs its onClick delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    /// <summary>Called in order on a click; see EventDelegate.Execute.</summary>
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (!gameObject.activeInHierarchy) return;
        EventDelegate.Execute(onClick);
    }
}
