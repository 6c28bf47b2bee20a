// Stand-in for NGUI's UIInput: keeps the typed value and shows it on its label when it has one; no keyboard.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    /// <summary>The label that shows the value; optional.</summary>
    public UILabel label;

    [SerializeField] protected string _value = "";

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
