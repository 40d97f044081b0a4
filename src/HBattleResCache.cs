/*
 * Loads battle assets by path and keeps each loaded object in one static cache for the whole
 * program. Every typed loader adds a fixed folder prefix to its argument and passes a file
 * extension to LoadResource. LoadResource returns the cached entry for that path, or loads it
 * through AssetMgr.LoadRes and stores it first. Clear empties the cache, so the next request for
 * any path loads it again.
 */
using System.Collections.Generic;
using GameFramework;
using UnityEngine;

public class HBattleResCache
{
    /// <summary>
    /// Keyed by the prefixed path only, without the extension or the requested type. For example,
    /// LoadIcon("a") and LoadTexture("a") use different keys because their folder prefixes differ.
    /// </summary>
    private static Dictionary<string, object> ResourceCache = new Dictionary<string, object>();

    /// <summary>
    /// 加载地图配置文件
    /// </summary>
    /// <param name="assetPath"></param>
    /// <returns></returns>
    public static string LoadMapConfig(string assetPath)
    {
        // The two XML config loaders pass AssetBundleType.Single, while every other loader takes
        // the Multi default of LoadResource.
        TextAsset asset = LoadResource<TextAsset>("Prefabs/MapConfig/" + assetPath, ".xml", AssetBundleType.Single);
        // A missing config gives string.Empty instead of null, so callers can test the text
        // without a null check.
        return asset == null ? string.Empty : asset.text;
    }

    /// <summary>
    /// 加载战斗场景文件
    /// </summary>
    /// <param name="assetPath"></param>
    public static string LoadPlotConfig(string assetPath)
    {
        TextAsset asset = LoadResource<TextAsset>("Prefabs/PlotConfig/" + assetPath, ".xml", AssetBundleType.Single);
        return asset == null ? string.Empty : asset.text;
    }

    /// <summary>
    /// 加载内存中的Icon
    /// </summary>
    /// <param name="assetPath"></param>
    /// <returns></returns>
    public static Texture LoadIcon(string assetPath)
    {
        return LoadResource<Texture>("Prefabs/Icons/Prefab/" + assetPath, ".png");
    }

    /// <summary>
    /// 加载内存中的Texture
    /// </summary>
    /// <param name="assetPath"></param>
    /// <returns></returns>
    public static Texture LoadTexture(string assetPath)
    {
        return LoadResource<Texture>("Prefabs/Textures/Prefab/" + assetPath, ".png");
    }

    /// <summary>
    /// 加载音频文件
    /// </summary>
    /// <param name="assetPath"></param>
    /// <returns></returns>
    public static AudioClip LoadSound(string assetPath)
    {
        return LoadResource<AudioClip>("Prefabs/Sounds/" + assetPath, ".mp3");
    }

    /// <summary>
    /// 加载AsseBundle编译后的UI
    /// </summary>
    /// <param name="assetPath"></param>
    /// <returns></returns>
    public static GameObject LoadUIPrefab(string assetPath)
    {
        return LoadResource<GameObject>("UI/" + assetPath, ".prefab");
    }

    /// <summary>
    /// 加载AsseBundle编译后的卡牌
    /// </summary>
    /// <param name="assetPath"></param>
    /// <returns></returns>
    public static GameObject LoadCard(string assetPath)
    {
        return LoadResource<GameObject>("Prefabs/Cards/Prefab/" + assetPath, ".prefab");
    }

    /// <summary>
    /// 加载编译的特效
    /// </summary>
    /// <param name="assetPath"></param>
    /// <returns></returns>
    public static GameObject LoadFx(string assetPath)
    {
        return LoadResource<GameObject>("Prefabs/FX/Prefab/" + assetPath, ".prefab");
    }

    /// <summary>
    /// 加载地图预制体
    /// </summary>
    /// <param name="assetPath"></param>
    /// <returns></returns>
    public static GameObject LoadMapPrefab(string assetPath)
    {
        return LoadResource<GameObject>("Prefabs/MapPrefab/Prefab/" + assetPath, ".prefab");
    }

    /// <summary>
    /// 加载自然特效
    /// </summary>
    /// <param name="assetPath"></param>
    /// <returns></returns>
    public static GameObject LoadWeatherFx(string assetPath)
    {
        return LoadResource<GameObject>("Prefabs/WeatherFx/" + assetPath, ".prefab");
    }

    /// <summary>
    /// A cache hit returns straight away and makes no AssetMgr call. On a miss the asset is loaded,
    /// stored under its path and then read back from the dictionary.
    /// </summary>
    public static T LoadResource<T>(string path, string extension, AssetBundleType bundleType = AssetBundleType.Multi) where T : Object
    {
        if (ResourceCache.ContainsKey(path))
        {
            return (T) ResourceCache[path];
        }
        // Whatever LoadRes returns is stored, including null. A path that failed once keeps
        // returning null until Clear runs.
        ResourceCache.Add(path, AssetMgr.LoadRes<T>(path, extension, bundleType));

        return (T) ResourceCache[path];
    }

    /// <summary>
    /// Drops only the references held here. Objects already handed to callers stay usable.
    /// </summary>
    public static void Clear()
    {
        ResourceCache.Clear();
    }
}
