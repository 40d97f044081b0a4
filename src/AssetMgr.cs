using System.Collections.Generic;
using GameFramework;
using UnityEngine;

/// <summary>
/// Loads the game's assets from Resources/: views under UI/, config tables under Config/ and the
/// art (icons, effects, buildings, card models) under their own folders.
/// </summary>
public static class AssetMgr
{
    /// <summary>
    /// Card models stay referenced here until UnloadCard lets them go.
    /// </summary>
    private static readonly Dictionary<string, GameObject> cards = new Dictionary<string, GameObject>();

    public static GameObject LoadUIPrefab(string path)
    {
        return LoadRes<GameObject>("UI/" + path, ".prefab");
    }

    /// <summary>
    /// The text of a config table; a missing table gives an empty string.
    /// </summary>
    public static string LoadConfig(string name)
    {
        TextAsset asset = LoadRes<TextAsset>("Config/" + name, ".json");
        return asset == null ? string.Empty : asset.text;
    }

    public static Texture LoadIcon(string name)
    {
        return LoadRes<Texture>("Icons/" + name, ".png");
    }

    public static GameObject LoadFx(string name)
    {
        return LoadRes<GameObject>("FX/" + name, ".prefab");
    }

    public static GameObject LoadBuilding(string name)
    {
        return LoadRes<GameObject>("Buildings/" + name, ".prefab");
    }

    public static GameObject LoadCard(string name)
    {
        GameObject card;
        if (!cards.TryGetValue(name, out card) || card == null)
        {
            card = LoadRes<GameObject>("Cards/" + name, ".prefab");
            cards[name] = card;
        }
        return card;
    }

    public static void UnloadCard(string name)
    {
        cards.Remove(name);
    }

    /// <summary>
    /// Resources.Load takes the path without its extension; every asset sits in Resources/, so the
    /// bundle type does not change where it is read from.
    /// </summary>
    public static T LoadRes<T>(string path, string extension, AssetBundleType bundleType = AssetBundleType.Multi) where T : Object
    {
        return Resources.Load<T>(path);
    }
}
