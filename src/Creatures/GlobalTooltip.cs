/*
 * Shows one shared tooltip at the point under the mouse. Each open call first runs TooltipSetting,
 * which resets this object's transform, creates the Tooltip prefab once into a static field and
 * moves this object under the scene's UIRoot. It then raycasts from the Dialog-layer camera to
 * refresh _hitPoint and puts the whole hierarchy on the Dialog layer, and the tooltip opens at
 * that point.
 */
using UnityEngine;
using Util;

namespace Creatures
{
    public class GlobalTooltip : MonoSingleton<GlobalTooltip>
    {
		/// <summary>
		/// Static, so every caller shares one tooltip; it is recreated only when null, for example
		/// after its object is destroyed.
		/// </summary>
		public static Tooltip tooltip = null;
		public Transform _transform;
		public Vector3 _hitPoint = Vector3.zero;

        public void TooltipSetting()
        {
            transform.localScale = Vector3.one;
            transform.position = Vector3.zero;

            if(_transform == null)
            {
                _transform = this.transform;
            }

            if (null == tooltip)
            {
                tooltip = ResourceLoader.CreatePrefab("UI/", "Tooltip.prefab", this.transform).GetComponentInChildren<Tooltip>();
            }

            // Reparented only when a UIRoot exists; otherwise the object keeps its current parent.
            if (null != GameObject.FindObjectOfType<UIRoot>())
            {
                transform.parent = GameObject.FindObjectOfType<UIRoot>().transform;    
            }
						
            // 툴팁 발생 위치 초기화 (마우스 위치)
            // The ray comes from the camera on the Dialog layer, which draws the tooltip; without
            // one the point stays where it was.
            Camera dialogCamera = System.Array.Find(Camera.allCameras, cam => cam.gameObject.layer == (int)ObjectLayer.Dialog);
            RaycastHit hit;

            if(dialogCamera != null && Physics.Raycast(dialogCamera.ScreenPointToRay(Input.mousePosition), out hit))
            {
                _hitPoint = hit.point;
            }

			// Runs last, so a tooltip created in this call is included.
			SetLayerRecursively(gameObject, (int)ObjectLayer.Dialog);
        }

        public static void OpenTooltip(string str, ToolTipAlign aligh)
        {
            MonoSingleton<GlobalTooltip>.instance.TooltipSetting();
            tooltip.OpenTooltip(str, aligh, MonoSingleton<GlobalTooltip>.instance._hitPoint);
        }

        /// <summary>
        /// Takes a length instead of an align and passes it to the Tooltip overload of the same
        /// name.
        /// </summary>
        public void OpenSkillTooltip(string str, int length)
        {
            MonoSingleton<GlobalTooltip>.instance.TooltipSetting();
            tooltip.OpenTooltip(str, length, MonoSingleton<GlobalTooltip>.instance._hitPoint);
        }

        public void TooltipOpen(string str)
        {
            OpenTooltip(str, ToolTipAlign.Right);
        }

        public void OpenTooltipGrownUp(string desc)
        {
            OpenTooltip(desc, ToolTipAlign.Left);
        }

        /// <summary>
        /// Walks the whole child tree depth-first.
        /// </summary>
        private void SetLayerRecursively(GameObject obj, int newLayer)
        {
            if (null == obj)
            {
                return;
            }

            obj.layer = newLayer;

            foreach (Transform child in obj.transform)
            {
                if (null == child)
                {
                    continue;
                }

                SetLayerRecursively(child.gameObject, newLayer);
            }
        }
	}
}
