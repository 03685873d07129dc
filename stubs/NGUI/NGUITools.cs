// Stand-in for NGUI's NGUITools: the helpers the game calls (AddChild, SetActive, FindCameraForLayer), as NGUI does them.
using UnityEngine;

public static class NGUITools
{
    // A copy of the prefab (or of any object) placed under the parent at zero position, no rotation, unit scale, on the parent's layer.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    // Activating also activates the children when all of them are inactive (NGUI's compatibility mode, the default).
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

    // The camera that draws the given layer: the main camera if it does, else the first enabled camera that does.
    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        Camera cam = Camera.main;
        if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
        foreach (Camera c in Camera.allCameras)
            if ((c.cullingMask & layerMask) != 0) return c;
        return null;
    }
}
