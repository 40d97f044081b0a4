using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

/// <summary>
/// Finding nodes by path under a parent (also as extensions of GameObject and Transform), adding
/// instances of prefabs as children, destroying and showing objects.
/// </summary>
public static class GameObjectUtil
{
    /// <summary>
    /// The node at path ("a/b") under parent, or null.
    /// </summary>
    public static Transform FindChildTF(this Transform parent, string path)
    {
        return parent == null ? null : parent.Find(path);
    }

    public static Transform FindChildTF(this GameObject parent, string path)
    {
        return parent == null ? null : FindChildTF(parent.transform, path);
    }

    public static GameObject FindChildGO(this Transform parent, string path)
    {
        Transform tf = FindChildTF(parent, path);
        return tf == null ? null : tf.gameObject;
    }

    public static GameObject FindChild(this GameObject parent, string path)
    {
        Transform tf = FindChildTF(parent, path);
        return tf == null ? null : tf.gameObject;
    }

    public static T FindChildComponent<T>(this Transform parent, string path) where T : Component
    {
        Transform tf = FindChildTF(parent, path);
        return tf == null ? null : tf.GetComponent<T>();
    }

    public static T FindChildComponent<T>(this GameObject parent, string path) where T : Component
    {
        return parent == null ? null : FindChildComponent<T>(parent.transform, path);
    }

    /// <summary>
    /// An instance of prefab under parent (UIUtility.AddPrefabToTarget), named as the prefab, at the
    /// parent's origin and on its layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = UIUtility.AddPrefabToTarget(parent, prefab);
        if (go != null)
            go.name = prefab.name;
        return go;
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab, Vector3 localPosition, Quaternion localRotation)
    {
        GameObject go = AddChild(parent, prefab);
        if (go != null)
        {
            go.transform.localPosition = localPosition;
            go.transform.localRotation = localRotation;
        }
        return go;
    }

    /// <summary>
    /// Like AddChild, but the instance keeps the prefab's own local position, rotation, scale and
    /// layer.
    /// </summary>
    public static GameObject AddChild2(GameObject parent, GameObject prefab)
    {
        if (prefab == null || parent == null)
            return null;
        GameObject go = Object.Instantiate(prefab) as GameObject;
        go.name = prefab.name;
        Transform tf = go.transform;
        Vector3 position = tf.localPosition;
        Quaternion rotation = tf.localRotation;
        Vector3 scale = tf.localScale;
        tf.parent = parent.transform;
        tf.localPosition = position;
        tf.localRotation = rotation;
        tf.localScale = scale;
        return go;
    }

    /// <summary>
    /// Loads the view at path (as AssetMgr.LoadUIPrefab) and adds an instance of it under parent.
    /// </summary>
    public static GameObject AddUIChild(GameObject parent, string path)
    {
        GameObject prefab = AssetMgr.LoadUIPrefab(path);
        return prefab == null ? null : AddChild(parent, prefab);
    }

    /// <summary>
    /// Destroys every child of go, at once or, with immediate false, at the end of the frame.
    /// </summary>
    public static void DestroyChildren(GameObject go, bool immediate = true)
    {
        if (go == null)
            return;
        Transform tf = go.transform;
        for (int i = tf.childCount - 1; i >= 0; i--)
        {
            GameObject child = tf.GetChild(i).gameObject;
            if (immediate)
                Object.DestroyImmediate(child);
            else
                Object.Destroy(child);
        }
    }

    public static void Destroy(GameObject go)
    {
        if (go != null)
            Object.Destroy(go);
    }

    /// <summary>
    /// Destroys the object that com is on.
    /// </summary>
    public static void Destroy(Component com)
    {
        if (com != null)
            Object.Destroy(com.gameObject);
    }

    public static void SetActive(GameObject go, bool active)
    {
        if (go != null)
            go.SetActive(active);
    }

    /// <summary>
    /// True for null, a destroyed engine object, an empty string and an empty collection.
    /// </summary>
    public static bool IsNullOrEmpty(object obj)
    {
        if (obj == null)
            return true;
        Object unityObj = obj as Object;
        if (!ReferenceEquals(unityObj, null))
            return unityObj == null;
        string str = obj as string;
        if (str != null)
            return str.Length == 0;
        ICollection collection = obj as ICollection;
        return collection != null && collection.Count == 0;
    }

    public static List<GameObject> ToGameObject<T>(this List<T> list) where T : Component
    {
        return list.ConvertAll(item => item.gameObject);
    }
}
