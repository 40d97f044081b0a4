/*
 * Holds one on-hook reward row keyed by id: a popularity range, an id list, exp, gold and a drop
 * id. Init does nothing.
 */
using System.Collections.Generic;

public class OnHookCfg : ICfg
{
    public int id;
    public int minPopularity;
    public int maxPopularity;
    public List<int> arrId;
    public int exp;
    public int gold;
    public int dropId;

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
