// Stand-in for NGUI's UIWidget: keeps its colour (alpha is the colour's a) and depth; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
    [SerializeField] protected Color _color = Color.white;
    [SerializeField] protected int _depth;

    /// <summary>The tint of the widget; white by default.</summary>
    public Color color
    {
        get { return _color; }
        set { _color = value; }
    }

    /// <summary>The a of <see cref="color"/>.</summary>
    public override float alpha
    {
        get { return _color.a; }
        set { _color.a = value; }
    }

    /// <summary>The drawing order among widgets.</summary>
    public int depth
    {
        get { return _depth; }
        set { _depth = value; }
    }
}
