// Stand-in for NGUI's UIRect: the abstract base of widgets (and panels), holding only the alpha that every rect has.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>The rect's own opacity, 0 to 1.</summary>
    public abstract float alpha { get; set; }
}
