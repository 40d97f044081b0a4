/*=====================================================
Description:佣兵配置
 *=====================================================*/
using System.Collections.Generic;
public class MercenaryCfg : ICfg
{
    public int id;
    public int isCanRenew;
    public int mercenaryType;
    public int time;
    public int costType;
    /// <summary>
    /// Despite the name, GetByType filters on costType, not on mercenaryType.
    /// </summary>
    public int Commission;
    public int dropNum;
    public int multiple;
    public string des;

    /// <summary>
    /// 是否可以续费
    /// </summary>
	public bool CanRenew
    {
        // Only the value 1 counts as renewable; 0, 2 or any other number gives false.
        get { return isCanRenew == 1; }
    }

    /// <summary>
    /// 描述
    /// </summary>
	public string Des
    {
        // Looked up again through Language.text on every access, not cached.
        get { return Language.text(des); }
    }

	public string GetKey() { return id.ToString(); }

	public void Init() { }

}

public class MercenaryCfgHelper : BaseCfgHelper<MercenaryCfgHelper, MercenaryCfg>
{
    public MercenaryCfgHelper()
    {
        AnalysisConfig(ConfigRule.Mercenary);
    }

    public List<MercenaryCfg> GetByType(int type)
    {
        // Returns a new list of rows with a matching costType; it is empty when none match.
        return GetAllCfg().FindAll(a => a.costType == type);
    }
}
