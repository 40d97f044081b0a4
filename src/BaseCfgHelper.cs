using System.Collections.Generic;

/// <summary>
/// 配置表解析基类: one instance per helper, holding a table's rows in file order (cfgList) and by
/// their GetKey() (cfgDictionary).
/// </summary>
public abstract class BaseCfgHelper<THelper, TCfg> : PureSingleton<THelper>
    where THelper : BaseCfgHelper<THelper, TCfg>, new()
    where TCfg : ICfg
{
    protected List<TCfg> cfgList = new List<TCfg>();
    protected Dictionary<string, TCfg> cfgDictionary = new Dictionary<string, TCfg>();

    /// <summary>
    /// Takes the table stored under jsonKey (a JSON array of rows), runs each row's Init and adds it;
    /// a key used twice fails on Dictionary.Add. The helper's own Init runs once all rows are in.
    /// </summary>
    public virtual void AnalysisConfig(string jsonKey)
    {
        List<TCfg> list = DataSynHelper.ToObject<List<TCfg>>(ConfigMgr.instance.GetJson(jsonKey));
        if (list != null)
        {
            foreach (TCfg cfg in list)
            {
                cfg.Init();
                cfgList.Add(cfg);
                cfgDictionary.Add(cfg.GetKey(), cfg);
            }
        }
        Init();
    }

    /// <summary>
    /// 全部行加载完后的处理
    /// </summary>
    protected virtual void Init()
    {
    }

    public virtual TCfg GetCfg(int key)
    {
        return GetCfg(key.ToString());
    }

    /// <summary>
    /// An unknown key gives null (default).
    /// </summary>
    public TCfg GetCfg(string key)
    {
        TCfg cfg;
        cfgDictionary.TryGetValue(key, out cfg);
        return cfg;
    }

    public bool Contains(int key)
    {
        return cfgDictionary.ContainsKey(key.ToString());
    }

    /// <summary>
    /// The table's last row (the highest level of a level table); throws on an empty table.
    /// </summary>
    public TCfg GetLast()
    {
        return cfgList.GetLast();
    }

    public List<TCfg> GetAllCfg()
    {
        return cfgList;
    }
}
