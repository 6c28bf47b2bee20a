/*
 * Pushes localized text into the label or sprite on the same object. Awake caches the widget and
 * its label or sprite form once, Start marks the component started and localizes, and OnEnable
 * localizes again only after Start has run. OnLocalize looks up the key and hands the result to
 * the value setter. The setter sends text to an enclosing UIInput's default text when that input
 * owns this label, otherwise to the label, and sends sprite names to the sprite. ValueAndParams
 * fills numbered placeholders with integers.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a label or a sprite makes it possible to use it as an localized text label.
/// </summary>

[RequireComponent(typeof(UIWidget))]
[AddComponentMenu("NGUI/UI/Localize")]
[ExecuteInEditMode]
public class UILocalize : MonoBehaviour
{
    /// <summary>
    /// Color prefix put in front of the localized text.
    /// </summary>
    public string colorKey;

    /// <summary>
    /// Localization key.
    /// </summary>
    public string key;

    public UIWidget _widget;
    public UILabel _label;
    public UISprite _sprite;

    bool mStarted = false;

    private bool _isInitialize = false;

    /// <summary>
	/// Localize thyself!
	/// </summary>
    public string value
    {
        set
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (_label != null)
                {
                    var valueTmp = value;

                    var parent = NGUITools.FindInParents<UIInput>(_label.gameObject);
                    if (parent != null && parent.label == _label)
                        parent.defaultText = value;    //	对InputField的值进行拦截处理
                    else
                        _label.text = valueTmp;
                }
                else if (_sprite != null)
                {
                    _sprite.spriteName = value;
                    _sprite.MakePixelPerfect();
                }
            }
        }
    }

    void OnEnable()
    {
        if (mStarted)
        {
            OnLocalize();
        }
    }

    void Awake()
    {
        if (_isInitialize)
            return;

        _widget = GetComponent<UIWidget>();
        _label = _widget as UILabel;
        _sprite = _widget as UISprite;
        _isInitialize = true;
    }

    void Start()
    {
        mStarted = true;
        OnLocalize();
    }

    /// <summary>
    /// Localize the widget on enable.
    /// </summary>
    public void OnLocalize()
    {
        // An empty key takes the label's current text as the key, and that key is kept for later
        // calls.
        if (string.IsNullOrEmpty(key))
        {
            var tmp = GetComponent<UILabel>();
            if (tmp != null)
                key = tmp.text;
        }

        if (!string.IsNullOrEmpty(key))
        {
            this.value = Localization.Get(key);

            // With a colorKey, the value is set twice: first plain, then with the prefix, so the
            // prefixed string is what remains.
            if (!string.IsNullOrEmpty(colorKey))    // 取色器
            {
                this.value = colorKey + Localization.Get(key);
            }
        }
    }

    public void ValueAndParams(string value,params int[] param)
    {
        if (string.IsNullOrEmpty(value) || _label==null)
            return;
        var strParams = Localization.Get(value);
        var strNum = string.Empty;
        // Each {i} is replaced by param[i]; for example, "Lv {0}/{1}" with 3 and 10 becomes "Lv
        // 3/10".
        for (int i = 0; i < param.Length; i++)
        {
            strNum = "{" + i + "}";
            strParams = strParams.Replace(strNum, param[i].ToString());
        }
        var parent = NGUITools.FindInParents<UIInput>(_label.gameObject);
        if (parent != null && parent.label == _label)
            parent.defaultText = strParams;    //	对InputField的值进行拦截处理
        else
            _label.text = strParams;
    }
}
