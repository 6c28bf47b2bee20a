// Stand-in for Unity's FontStyle: the styles a font's characters are asked in.
namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
    }
}
