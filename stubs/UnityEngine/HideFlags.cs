// Stand-in for Unity's HideFlags: how an object shows in the editor.
namespace UnityEngine
{
    public enum HideFlags
    {
        HideInHierarchy = 1
    }
}
