using UnityEngine.SceneManagement;

namespace Creatures
{
    /// <summary>
    /// Moves between the game's scenes and remembers where it came from and where it goes. The
    /// loading scene between two scenes leaves curScene as it was.
    /// </summary>
    public class SceneChanger
    {
        public static SceneList preScene = SceneList.None;
        public static SceneList curScene = SceneList.Title;
        public static SceneList nextScene = SceneList.None;

        /// <summary>
        /// Goes through the loading scene, which loads nextScene when it is done.
        /// </summary>
        public static void ChangeScene(SceneList scene)
        {
            Util.LOG.DebugUI("SceneChanger.cs> ChangeScene : " + curScene + " -> " + SceneList.Loading + " -> " + scene);
            preScene = curScene;
            nextScene = scene;
            SceneManager.LoadScene(SceneList.Loading.ToString());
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
