/*
 * Prefab setting that DialogPopup reads in Awake for the dialog illustration's y.
 */
using UnityEngine;

namespace Creatures
{
    public class DialogPopupValue : MonoBehaviour
    {
        public float _dialogIllustYPos = 120.0f;
    }
}
