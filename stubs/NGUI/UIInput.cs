// Stand-in for NGUI's UIInput: keeps the typed value and shows it, or its hint while it is empty, on its label when it has one; no keyboard.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>The label that shows the value; optional.</summary>
    public UILabel label;

    [SerializeField] protected string _value = "";
    [SerializeField] protected string _defaultText = "";

    /// <summary>The hint the label shows while the value is empty.</summary>
    public string defaultText
    {
        get { return _defaultText; }
        set
        {
            _defaultText = value ?? "";
            if (label != null && _value.Length == 0) label.text = _defaultText;
        }
    }

    /// <summary>The input's text ("" when set to null); setting it also sets the label's text.</summary>
    public string value
    {
        get { return _value; }
        set
        {
            _value = value ?? "";
            if (label != null) label.text = _value;
        }
    }
}
