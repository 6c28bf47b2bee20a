/*
 * Holds the current language as a singleton, starting at Korean. ChangeLanguage replaces it, and
 * TableAbility reloads its text whenever its own language no longer matches this one.
 */
using UnityEngine;

namespace Creatures
{
class StringTableLoader : GSingleton<StringTableLoader>
{
    #region fields
    private Language _curLanguage = Language.Korean; // 다국어 세팅
    #endregion
    
    #region constructor

    public StringTableLoader()
    {

    }
    #endregion

    #region property

    public Language curLanguage
    {
        get { return _curLanguage; }
    }
    #endregion

    #region API

    public void ChangeLanguage(Language language) { _curLanguage = language; }

    #endregion
}
}
