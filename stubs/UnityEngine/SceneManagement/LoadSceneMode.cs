// Stand-in for Unity's SceneManagement.LoadSceneMode: how a scene loads (Single: it replaces the scene).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }
}
