// Stand-in for Unity's SceneManagement.LoadSceneMode: whether a load replaces the scene or adds to it.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }
}
