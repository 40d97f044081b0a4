// Stand-in for NGUI: NGUITools and RealTime.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    // A child of go holding a new widget; int.MaxValue puts it above every widget under go.
    public static T AddWidget<T>(GameObject go, int depth = int.MaxValue) where T : UIWidget
    {
        if (depth == int.MaxValue)
        {
            depth = 0;
            foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) depth = Mathf.Max(depth, w.depth + 1);
        }
        GameObject child = AddChild(go);
        // Unlike NGUI, which names the new child by its type name without a leading UI (Sprite for
        // UISprite), this stub keeps the full type name, UISprite.
        child.name = typeof(T).Name;
        T widget = child.AddComponent<T>();
        widget.depth = depth;
        return widget;
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName, int depth = int.MaxValue)
    {
        UISprite sprite = AddWidget<UISprite>(go, depth);
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        return sprite;
    }

    // A box collider over the widget on go, so that it catches touches.
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        BoxCollider box = go.GetComponent<BoxCollider>();
        // Unlike NGUI, this stub does not make a new collider a trigger. With no widget on go, the
        // collider keeps its default size, where NGUI fits it to the widgets below go.
        if (box == null) box = go.AddComponent<BoxCollider>();
        UIWidget w = go.GetComponent<UIWidget>();
        if (w != null) w.ResizeCollider();
        return box;
    }

    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (Camera cam in Object.FindObjectsOfType<Camera>())
            if (cam.enabled && (cam.cullingMask & mask) != 0) return cam;
        return null;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }

    internal static List<Transform> ActiveChildren(Transform parent)
    {
        var list = new List<Transform>();
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            if (t.gameObject.activeSelf) list.Add(t);
        }
        return list;
    }

    // The box around the active widgets under content, in relativeTo's space.
    internal static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        Bounds b = new Bounds();
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            Vector2 po = w.pivotOffset;
            float x0 = -po.x * w.width, y0 = -po.y * w.height;
            for (int c = 0; c < 4; c++)
            {
                Vector3 corner = new Vector3(x0 + (c & 1) * w.width, y0 + (c >> 1) * w.height, 0f);
                Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corner));
                if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                else b.Encapsulate(p);
            }
        }
        return b;
    }
}

// Time that runs on whatever the time scale is.
public static class RealTime
{
    public static float time { get { return Time.realtimeSinceStartup; } }
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
