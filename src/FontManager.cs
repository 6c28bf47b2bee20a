/*
 * Loads one bitmap UIFont on first use and keeps it across scene loads. Languages are switched by
 * pointing that font's replacement at a per-language font prefab, so labels bound to the base font
 * draw with the chosen language's font. The class also listens to Font.textureRebuilt: when the
 * base font's dynamic font rebuilds, every enabled label re-requests its characters and then
 * rebuilds its panel entry. ChangeLanguage stores the choice in PlayerPrefs, reloads the string
 * table, swaps the font and sets the Localization language, in that order.
 */
using UnityEngine;
using Creatures;

public class FontManager : GSingleton<FontManager>
{
    private UIFont _fontComp = null;
    /// <summary>
    /// Loaded lazily; if loading fails the field stays null, and the next access tries again.
    /// </summary>
    private UIFont baseFont
    {
        get
        {
            if (_fontComp == null)
            {
                _fontComp = GetBaseFont();
            }
            return this._fontComp;
        }
    }

    private UIFont GetBaseFont()
    {
        var bitmapFontPrefab = ResourceLoader.LoadResource("Fonts", "YoonGo100.prefab");
        if (bitmapFontPrefab == null)
        {            
            return null;
        }

        // An instance is made, so setting its replacement changes this runtime copy and not the
        // prefab asset; DontDestroyOnLoad keeps it across scenes.
        var obj = Object.Instantiate(bitmapFontPrefab) as GameObject;
        if (obj == null)
        {            
            return null;
        }

        var font = obj.GetComponent<UIFont>();
        if (font == null)
        {            
            return null;
        }

        obj.name = bitmapFontPrefab.name;
        Object.DontDestroyOnLoad(obj);

        return font;
    }

    /// <summary>
    /// Subscribes in the constructor, so the handler is registered as soon as the singleton is
    /// created; nothing here removes it.
    /// </summary>
    public FontManager()
    {
        Font.textureRebuilt += TextureRebuilt;
    }

    private void TextureRebuilt(Font font)
    {
        // Acts only when the base font's dynamic font rebuilds and ignores rebuilds of other
        // fonts.
        if (baseFont.dynamicFont != font)
        {
            return;
        }

        // 켜져 있는 UILabel에 요청문자를 등록하는 과정.
        for (int i = 0; i < UILabel.enableUILabels.size; ++i)
        {
            var label = UILabel.enableUILabels[i];
            if (label == null)
            {
                continue;
            }
            var myFont = label.trueTypeFont;
            if (myFont == null)
            {
                continue;
            }
            myFont.RequestCharactersInTexture(label.text, label.fontSize, label.fontStyle);
        }

        // 요청한 문자들을 업데이트하는 과정.
        for (int i = 0; i < UILabel.enableUILabels.size; ++i)
        {
            var label = UILabel.enableUILabels[i];
            if (label == null)
            {
                continue;
            }
            var myFont = label.trueTypeFont;
            if (myFont == null)
            {
                continue;
            }
            // All requests are made in the first pass before any label rebuilds, so each rebuild
            // also sees characters requested by labels later in the list.
            label.RemoveFromPanel();
            label.CreatePanel();
        }
    }


    /// <summary>
    /// Path and name come from the enum name: a language X gives Fonts/X/ and Font_X.prefab.
    /// Returns null if the prefab or its UIFont is missing.
    /// </summary>
    public static UIFont GetUIFont(Language language)
    {
        GameObject obj = null;
        UIFont uiFont = null;
        var stringPath = new System.Text.StringBuilder();
        stringPath.Append("Fonts/");
        stringPath.Append(language.ToString());
        stringPath.Append("/");

        var stringPrefab = new System.Text.StringBuilder();
        stringPrefab.Append("Font_");
        stringPrefab.Append(language.ToString());
        stringPrefab.Append(".prefab");
        obj = ResourceLoader.LoadResource(stringPath.ToString(), stringPrefab.ToString()) as GameObject;
        
        if (obj != null)
        {
            uiFont = obj.GetComponent<UIFont>();
        }

        return uiFont;
    }

    /// <summary>
    /// Compares the name of the current replacement font with the expected prefab name, ignoring
    /// case, so the result is true when that language's font is already active.
    /// </summary>
    public static bool IsNoChangeUIFont(Language lang)
    {
        UIFont currentFont = GetCurrentUIFont();
        string currentFontName = currentFont.name;

        string changeFontName = "Font_" + lang.ToString();
        if (string.Equals(currentFontName, changeFontName, System.StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return false;
    }


    private static UIFont GetCurrentUIFont()
    {
        FontManager mgr = GSingleton<FontManager>.instance;
        if (mgr == null)
        {
            return null;
        }

        // The current font is the base font's replacement, not the base font itself.
        return mgr.baseFont.replacement;
    }

    /// <summary>
    /// Returns false and changes nothing for a null font, a font with no dynamic font, the font
    /// already set, or a missing manager; otherwise it sets the replacement.
    /// </summary>
    private static bool ChangeUIFont(UIFont newFont)
    {
        if (newFont == null)
        {
            return false;
        }

        if (newFont.dynamicFont == null)
        {
            return false;
        }

        UIFont currentFont = GetCurrentUIFont();
        if (currentFont == newFont)
        {
            return false;
        }

        FontManager mgr = GSingleton<FontManager>.instance;
        if (mgr == null)
        {
            return false;
        }

        mgr.baseFont.replacement = newFont;
        return true;
    }

    /// <summary>
    /// FindObjectsOfType returns only active objects, so inactive labels are not invalidated.
    /// </summary>
    public static void InvalidateUILabel()
    {
        var labels = UnityEngine.Object.FindObjectsOfType<UILabel>();

        for (int i = 0; i < labels.Length; ++i)
        {
            labels[i].Invalidate(false);
        }
    }

    public static bool ChangeUIFont(Language language)
    {
        return ChangeUIFont(GetUIFont(language));
    }

    /// <summary>
    /// At play time only, binds a label to the base font when the label has no bitmap font or one
    /// whose name matches the base font, such as the prefab asset the base instance was copied
    /// from. Labels using any other font are left as set.
    /// </summary>
    public static void ReplaceUIFontInUILabel(UILabel label)
    {
        if (!Application.isPlaying)
        {
            return;
        }
        if (label == null)
        {
            return;
        }

        FontManager mgr = FontManager.instance;
        if (mgr == null)
        {
            return;
        }

        if (label.bitmapFont == mgr.baseFont)
        {
            return;
        }
        if (label.bitmapFont != null && label.bitmapFont.name != mgr.baseFont.name)
        {
            return;
        }

        label.bitmapFont = mgr.baseFont;
    }

    public static void ChangeLocalizationText(Language language)
    {
        Localization.language = language.ToString();
    }

    public static void SetLanguage(Language language)
    {
        // Saved under the key Language as the enum name, which GetLanguage reads back.
        PlayerPrefs.SetString("Language", language.ToString());
        StringTableLoader.instance.ChangeLanguage(language);
    }

    public static Language GetLanguage()
    {
        // An empty string is passed on when nothing has been saved; Localize.GetLanguageEnum
        // decides the result.
        string language = PlayerPrefs.GetString("Language", string.Empty);
        return Util.Localize.GetLanguageEnum(language);
    }


    /// <summary>
    /// A font change that returns false does not stop the Localization language from being set
    /// afterwards.
    /// </summary>
    public static void ChangeLanguage(Language language)
    {
        SetLanguage(language);
        ChangeUIFont(language);
        ChangeLocalizationText(language);
    }
}
