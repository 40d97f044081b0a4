/*=====================================================
Description:佣兵奖励配置
 *=====================================================*/
public class MercenaryRewardCfg : ICfg
{
    public int id;
    public int mercenaryFight;
    public int dropId;
    public int itemId;
    public int itemNum;

	public string GetKey() { return id.ToString(); }

	public void Init() { }

}

/// <summary>
/// Unlike the other helpers shown, this one has no constructor that calls AnalysisConfig, and
/// ConfigMgr.Init only stores this table's text.
/// </summary>
public class MercenaryRewardCfgHelper : BaseCfgHelper<MercenaryRewardCfgHelper, MercenaryRewardCfg>
{

}
