/*
 * Holds one map point: its id key, the map it belongs to, its point type, and a ready Vector3
 * position.
 */
using UnityEngine;

public class MapPosCfg : ICfg
{
    public int id;
    public int mapId;
    public PosType type;
    public Vector3 position;

    /// <summary>
    /// 配置表的自定义Key
    /// </summary>

    public string GetKey()
    {
        return id.ToString();
    }

    /// <summary>
    /// 数值初始化
    /// </summary>
    public void Init()
    {
    }
}
