// Stand-in for Unity's SceneManagement.LoadSceneMode: how a scene is loaded; only Single (replacing the scene) here.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }
}
