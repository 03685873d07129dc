// Stands in for NGUI's NGUITools.
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        Transform t = go.transform;
        // Throws on a null parent; NGUI's AddChild skips parenting then.
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    // Also activates the children when all are inactive, as NGUI does.
    public static void SetActive(GameObject go, bool state, bool compatibilityMode = true)
    {
        if (go == null) return;
        if (state) Activate(go.transform, compatibilityMode);
        else go.SetActive(false);
    }

    static void Activate(Transform t, bool compatibilityMode)
    {
        t.gameObject.SetActive(true);
        if (!compatibilityMode) return;
        for (int i = 0; i < t.childCount; ++i)
            if (t.GetChild(i).gameObject.activeSelf) return;
        for (int i = 0; i < t.childCount; ++i)
            Activate(t.GetChild(i), true);
    }

    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        // NGUI checks UICamera cameras first; this stub starts at Camera.main.
        Camera cam = Camera.main;
        if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
        foreach (Camera c in Camera.allCameras)
            if ((c.cullingMask & layerMask) != 0) return c;
        return null;
    }
}
