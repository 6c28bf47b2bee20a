// Stand-in for NGUI's UISprite: keeps its sprite name and atlas; nothing is drawn.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    [SerializeField] protected string _spriteName;
    [SerializeField] protected UIAtlas _atlas;

    /// <summary>The name of the sprite in the atlas.</summary>
    public string spriteName
    {
        get { return _spriteName; }
        set { _spriteName = value; }
    }

    public UIAtlas atlas
    {
        get { return _atlas; }
        set { _atlas = value; }
    }

    /// <summary>The atlas holds no sprites to take a size from, so the size stays.</summary>
    public void MakePixelPerfect()
    {
    }
}
