/*
 * Declares asset enums: bundle layout, dependency source, and thirteen resource kinds numbered 0
 * to 12 without gaps.
 */
namespace GameFramework
{
    public enum AssetBundleType
    {
        Single = 0,
        Multi = 1,
    }

    public enum DependenciesType
    {
        Update = 0,
        StreamingAssets = 1,
    }

    public enum ResourcesType
    {
        Atlas = 0,
        Fonts = 1,
        Sounds = 2,
        Cards = 3,
        UIPrefab = 4,
        MapPrefab = 5,
        WeatherFx = 6,
        FX = 7,
        Icons = 8,
        Textures = 9,
        MapConfig = 10,
        PlotConfig = 11,
        Config = 12,
    }
}
