/*=====================================================
Description:掉落配置
 *=====================================================*/
using System.Collections.Generic;
public class DropOutCfg : ICfg
{
    public int id;
    public int group;
    public EProbabilityType probabilityType;
    public int cardId;
    public int star;
    public int itemId;
    public int number;
    public int weight;

	/// <summary>
	/// Rows are keyed by id; group is not unique and is the field GetByGroup filters on.
	/// </summary>
	public string GetKey() { return id.ToString(); }

	public void Init() { }
}

public class DropOutCfgHelper : BaseCfgHelper<DropOutCfgHelper, DropOutCfg>
{
    public DropOutCfgHelper()
    {
        AnalysisConfig(ConfigRule.DropOutCfg);
    }


    /// <summary>
    /// 通过分组获取
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    public List<DropOutCfg> GetByGroup(int group)
    {
        // FindAll scans every row on each call and returns a new list, which is empty when no row
        // has that group.
        return GetAllCfg().FindAll(a => a.group == group);
    }
}
