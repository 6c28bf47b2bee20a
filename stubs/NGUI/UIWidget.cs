// Stand-in for NGUI's UIWidget: keeps its colour (alpha is the colour's a) and size; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
    [SerializeField] protected Color _color = Color.white;
    [SerializeField] protected int _width = 100;
    [SerializeField] protected int _height = 100;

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

    public int width
    {
        get { return _width; }
        set { _width = value; }
    }

    /// <summary>The panel that draws the widget: the nearest one above it, once made.</summary>
    public UIPanel panel { get; private set; }

    public void RemoveFromPanel()
    {
        panel = null;
    }

    public UIPanel CreatePanel()
    {
        if (panel == null) panel = GetComponentInParent<UIPanel>();
        return panel;
    }

    /// <summary>Nothing is drawn, so there is no geometry to mark for a rebuild.</summary>
    public void Invalidate(bool includeChildren)
    {
    }

    /// <summary>Sets the size; a width or height of 0 keeps the old one. The position is the transform's.</summary>
    public void SetRect(float x, float y, float width, float height)
    {
        if (width > 0f) _width = Mathf.RoundToInt(width);
        if (height > 0f) _height = Mathf.RoundToInt(height);
    }
}
