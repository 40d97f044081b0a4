using UnityEngine;

/// <summary>
/// 相机工具
/// </summary>
public static class CameraUtil
{
    /// <summary>
    /// The size of the screen in pixels, or, inUI, in the units of the interface, whose height is
    /// EngineRule.GameHeight whatever the screen (a 960x1280 screen gives 960x1280).
    /// </summary>
    public static Vector2 GetCurrentSize(bool inUI)
    {
        Vector2 size = new Vector2(Screen.width, Screen.height);
        if (inUI)
        {
            size *= (float)EngineRule.GameHeight / Screen.height;
        }
        return size;
    }
}
