// Stand-in for Unity's KeyCode: key names (with Unity's values) for Input.GetKey*.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }
}
