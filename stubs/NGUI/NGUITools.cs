// Stand-in for NGUI's NGUITools: adding a prefab's copy under a UI object.
using UnityEngine;

public static class NGUITools
{
    /// <summary>A copy of the prefab as the parent's last child, at the parent's origin and on its layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab, parent.transform);
        go.transform.localPosition = Vector3.zero;
        go.layer = parent.layer;
        return go;
    }
}
