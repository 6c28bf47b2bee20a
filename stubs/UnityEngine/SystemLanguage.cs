// Stand-in for Unity's SystemLanguage: the device's language.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        French = 14,
        German = 15,
        Japanese = 22,
        Korean = 23,
        Spanish = 34,
        Thai = 36,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42
    }
}
