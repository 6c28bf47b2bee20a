/*
 * Fades the attached UI panel in over half a second when it is created. A click fades it out with
 * easeInQuad over the same time, then destroys the object and clears the tutorial's image flag.
 * Both tweens drive the panel alpha through OnUpdateAlphaValue.
 */
using UnityEngine;

namespace Creatures
{
    public class ShowImagePrefab : MonoBehaviour
    {
        private UIPanel _uiPanel;

        private void Awake()
        {
            if(_uiPanel == null) { _uiPanel = GetComponent<UIPanel>(); }
            iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f, "onupdatetarget", gameObject, "onupdate", "OnUpdateAlphaValue"));
        }

        private void OnClick()
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 0.5f, "easeType", "easeInQuad", "onupdatetarget", gameObject, "onupdate", "OnUpdateAlphaValue", "OnCompleteTarget", gameObject, "OnComplete", "OnCompleteAlphaValue"));
        }

        private void OnUpdateAlphaValue(float alpha)
        {
            if(_uiPanel == null) { return; }
            _uiPanel.alpha = alpha;
        }

        private void OnCompleteAlphaValue()
        {
            Destroy(gameObject);
            MonoSingleton<TutorialHandler>.instance.isShowImage = false;
        }
    }
}
