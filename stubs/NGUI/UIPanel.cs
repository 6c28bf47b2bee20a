// Stand-in for NGUI's UIPanel: keeps the alpha it gives its widgets; nothing is drawn.
public class UIPanel : UIRect
{
    float _alpha = 1f;

    public override float alpha
    {
        get { return _alpha; }
        set { _alpha = value; }
    }
}
