// Stand-in for NGUI's UIFont: a font asset whose replacement, when set, stands in for it, dynamic font included.
using UnityEngine;

public class UIFont : MonoBehaviour
{
    [SerializeField] UIFont _replacement;
    [SerializeField] Font _dynamicFont;

    public UIFont replacement
    {
        get { return _replacement; }
        set { _replacement = value; }
    }

    /// <summary>The replacement's dynamic font while there is a replacement.</summary>
    public Font dynamicFont
    {
        get { return _replacement != null ? _replacement.dynamicFont : _dynamicFont; }
    }
}
