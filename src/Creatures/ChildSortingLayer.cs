using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Puts every renderer under its object on one sorting layer, so an effect draws as one
    /// piece.
    /// </summary>
    public class ChildSortingLayer : MonoBehaviour
    {
        public void UpdateSortingLayer(string sortingLayerName)
        {
            foreach (Renderer childRenderer in GetComponentsInChildren<Renderer>(true))
            {
                childRenderer.sortingLayerName = sortingLayerName;
            }
        }
    }
}
