using UnityEngine;

/// <summary>
/// 资源包: assets come from Resources/, so no bundle is open; unloading lets the engine drop the
/// assets that nothing uses any more.
/// </summary>
public class AssetBundleLoad : PureSingleton<AssetBundleLoad>
{
    public void UnloadAllAssetBundle()
    {
        Resources.UnloadUnusedAssets();
    }
}
