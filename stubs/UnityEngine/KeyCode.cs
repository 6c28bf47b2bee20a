// Stand-in for Unity's KeyCode: key names (with Unity's values) for Input.GetKey*.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Home = 278,
        Menu = 319
    }
}
