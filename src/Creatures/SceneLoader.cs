using System.Collections;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The loading scene's start: shows the loading screen, runs the start-up requests and then
    /// loads the scene SceneChanger is going to.
    /// </summary>
    public class SceneLoader : MonoBehaviour
    {
        public const string LOADING_VIEW_PATH = "UI/Loading";

        /// <summary>
        /// Set when the contents on/off state has come, for the entry into the game to act on once.
        /// </summary>
        public static bool _isOneTimeRequest;

        private LoadingContents _loadingContents;
        private RequestGameInfoProcessor _requestGameInfoProcessor;
        private int _requestCount;

        void Start()
        {
            GameObject loadingView = (GameObject)Instantiate(Resources.Load(LOADING_VIEW_PATH, typeof(GameObject)));
            _loadingContents = loadingView.GetComponentInChildren<LoadingContents>();
            _loadingContents.FadeIn();

            _requestGameInfoProcessor = gameObject.AddComponent<RequestGameInfoProcessor>();
            _requestGameInfoProcessor.StartProcess(UpdateLoadingProgress);
            _requestCount = _requestGameInfoProcessor.requestGameInfoQueue.Count;
            StartCoroutine(LoadNextScene());
        }

        /// <summary>
        /// The gauge shows how many start-up requests are left.
        /// </summary>
        void UpdateLoadingProgress()
        {
            if (_requestCount > 0)
                _loadingContents._loadingGaugeBar.value = 1f - (float)_requestGameInfoProcessor.requestGameInfoQueue.Count / _requestCount;
        }

        IEnumerator LoadNextScene()
        {
            while (!_requestGameInfoProcessor.isCompleteProcess)
            {
                UpdateLoadingProgress();
                yield return null;
            }

            UpdateLoadingProgress();
            SceneChanger.ChangeSceneDirect(SceneChanger.nextScene);
        }
    }
}
