// Stand-in for NGUI's UIBasicSprite: the base of sprites, keeping how the sprite is flipped.
public abstract class UIBasicSprite : UIWidget
{
    public enum Flip
    {
        Nothing,
        Horizontally,
    }

    public Flip flip { get; set; }
}
