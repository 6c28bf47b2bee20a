// Stand-in for NGUI's UILabel (with the game's list of enabled labels): keeps its text, font and overflow method; a text set on a dynamic font asks the font for its characters; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
    /// <summary>What the label does when its text does not fit its size.</summary>
    public enum Overflow
    {
        ShrinkContent,
        ResizeHeight,
    }

    [SerializeField] protected string _text = "";
    [SerializeField] protected Overflow _overflowMethod = Overflow.ShrinkContent;
    [SerializeField] protected UIFont _bitmapFont;
    [SerializeField] protected Font _trueTypeFont;
    [SerializeField] protected int _fontSize = 16;
    [SerializeField] protected FontStyle _fontStyle = FontStyle.Normal;

    /// <summary>The labels that are enabled now.</summary>
    public static BetterList<UILabel> enableUILabels = new BetterList<UILabel>();

    /// <summary>The label's text ("" when set to null).</summary>
    public string text
    {
        get { return _text; }
        set
        {
            _text = value ?? "";
            if (trueTypeFont != null) trueTypeFont.RequestCharactersInTexture(_text, _fontSize, _fontStyle);
        }
    }

    public UIFont bitmapFont
    {
        get { return _bitmapFont; }
        set { _bitmapFont = value; }
    }

    /// <summary>The label's own dynamic font, else its bitmap font's.</summary>
    public Font trueTypeFont
    {
        get { return _trueTypeFont != null ? _trueTypeFont : _bitmapFont != null ? _bitmapFont.dynamicFont : null; }
    }

    public int fontSize { get { return _fontSize; } }

    public FontStyle fontStyle { get { return _fontStyle; } }

    void OnEnable()
    {
        enableUILabels.Add(this);
    }

    void OnDisable()
    {
        enableUILabels.Remove(this);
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
