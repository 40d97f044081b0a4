using UnityEngine;

/// <summary>
/// 相机工具
/// </summary>
public static class CameraUtil
{
    /// <summary>
    /// The size of the screen in pixels, or, inUI, in the units of the interface (UI Root keeps
    /// its height at the active height whatever the screen).
    /// </summary>
    public static Vector2 GetCurrentSize(bool inUI)
    {
        Vector2 size = new Vector2(Screen.width, Screen.height);
        if (inUI)
        {
            size *= (float)Engine.Instance.uiRoot.activeHeight / Screen.height;
        }
        return size;
    }
}
