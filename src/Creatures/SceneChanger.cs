using UnityEngine.SceneManagement;

namespace Creatures
{
    /// <summary>
    /// Moves between the game's scenes and remembers where it came from and where it goes.
    /// </summary>
    public class SceneChanger
    {
        public static SceneList preScene = SceneList.None;
        public static SceneList curScene = SceneList.Title;
        public static SceneList nextScene = SceneList.None;

        public static void ChangeScene(SceneList scene)
        {
            nextScene = scene;
            ChangeSceneDirect(scene);
        }

        public static void ChangeSceneDirect(SceneList scene)
        {
            Util.LOG.DebugUI("SceneChanger.cs> ChangeScene : " + curScene + " -> " + scene);
            preScene = curScene;
            curScene = scene;
            SceneManager.LoadScene(scene.ToString());
        }
    }
}
