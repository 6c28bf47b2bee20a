using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A label that shows a text at a point until it is pressed.
    /// </summary>
    public class Tooltip : MonoBehaviour
    {
        public UILabel _label;

        /// <summary>
        /// The label lies on the align's side of the point.
        /// </summary>
        public void OpenTooltip(string text, ToolTipAlign align, Vector3 point)
        {
            _label.text = text;
            transform.position = point;
            float halfWidth = _label.width / 2f;
            _label.transform.localPosition = new Vector3(align == ToolTipAlign.Left ? -halfWidth : halfWidth, 0f, 0f);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// The text wraps at the length, on the right of the point.
        /// </summary>
        public void OpenTooltip(string text, int length, Vector3 point)
        {
            _label.width = length;
            OpenTooltip(text, ToolTipAlign.Right, point);
        }

        void OnPress(bool isPressed)
        {
            if (isPressed)
                gameObject.SetActive(false);
        }
    }
}
