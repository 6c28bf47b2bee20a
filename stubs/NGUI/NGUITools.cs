// Stand-in for NGUI's NGUITools: adding a prefab's copy under a UI object, finding a component above one.
using UnityEngine;

public static class NGUITools
{
    /// <summary>A copy of the prefab as the parent's last child, at the parent's origin and on its layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab, parent.transform);
        go.transform.localPosition = Vector3.zero;
        go.layer = parent.layer;
        return go;
    }

    /// <summary>The component on the object or the nearest object above it; null when none has it.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T found = t.GetComponent<T>();
            if (found != null) return found;
        }
        return null;
    }
}
