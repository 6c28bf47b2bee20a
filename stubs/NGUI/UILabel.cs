// Stand-in for NGUI's UILabel: keeps its text and overflow method; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
    /// <summary>What the label does when its text does not fit its size.</summary>
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    [SerializeField] protected string _text = "";
    [SerializeField] protected Overflow _overflowMethod = Overflow.ShrinkContent;

    /// <summary>The label's text ("" when set to null).</summary>
    public string text
    {
        get { return _text; }
        set { _text = value ?? ""; }
    }

    public Overflow overflowMethod
    {
        get { return _overflowMethod; }
        set { _overflowMethod = value; }
    }

    /// <summary>Sizes the label to its text, counting one unit a character (nothing is measured).</summary>
    public void AssumeNaturalSize()
    {
        _width = text.Length;
        _height = 1;
    }
}
