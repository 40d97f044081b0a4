using UnityEngine;

/// <summary>
/// 路径规则
/// </summary>
public class PathRule
{
    /// <summary>
    /// 主服务器地址: the engine's master address, ending in '/' so that a request name follows it.
    /// </summary>
    public static string ServerRootPath
    {
        get { return Engine.Instance.masterAddress + "/"; }
    }

    /// <summary>
    /// 本地数据目录: the persistent data folder, ending in '/'.
    /// </summary>
    public static string ResPath
    {
        get { return Application.persistentDataPath + "/"; }
    }
}
