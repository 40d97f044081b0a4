/*=====================================================
Description:奖励配置
 *=====================================================*/
using System.Collections.Generic;
public class RewardCfg : ICfg
{
    public int id;
    public int coin;
    public int diamonds;
    public int jjcCoin;
	public int power;
    public int teamExp;
    public int cardExp;
    public int vipExp;

    /// <summary>
    /// Stays null until AllMoney is first read; after that, the same list is returned every time.
    /// </summary>
    private List<RewardMoney> allMoney;
    /// <summary>
    /// 获取奖励金额和数目
    /// </summary>
    /// <returns></returns>
    public List<RewardMoney> AllMoney
    {
        get
        {
            // Built once only, so later changes to the fields are not reflected, and every caller
            // shares and can change this list.
            if (allMoney == null)
            {
                allMoney = new List<RewardMoney>();
                // Only coin, diamonds, teamExp and vipExp are turned into entries. For example,
                // coin=500, diamonds=0 and vipExp=10 give [Gold 500, VIPExp 10].
                if (coin != 0)
                {
                    allMoney.Add(new RewardMoney(MoneyType.Gold, coin));
                }
                if (diamonds != 0)
                {
                    allMoney.Add(new RewardMoney(MoneyType.Diamonds, diamonds));
                }
                if (teamExp != 0)
                {
                    allMoney.Add(new RewardMoney(MoneyType.TeamExp, teamExp));
                }
                if (vipExp != 0)
                {
                    allMoney.Add(new RewardMoney(MoneyType.VIPExp, vipExp));
                }
            }
            return allMoney;
        }
    }

    public int dropOutId;
    /// <summary>
    /// 掉落组
    /// </summary>
    public List<DropOutCfg> OutCfg
    {
        // Not cached: each read runs a fresh group scan, so a dropOutId of 0 returns the rows
        // whose group is 0.
        get {return DropOutCfgHelper.instance.GetByGroup(dropOutId); }
    }

	public string GetKey() { return id.ToString(); }

	public void Init() { }
}

/// <summary>
/// 奖励
/// </summary>
public class RewardMoney
{
    public MoneyType type;
    public int num;

    public RewardMoney(MoneyType type, int num)
    {
        this.type = type;
        this.num = num;
    }
}

public class RewardCfgHelper : BaseCfgHelper<RewardCfgHelper, RewardCfg>
{
    public RewardCfgHelper()
    {
        AnalysisConfig(ConfigRule.RewardCfg);
    }

    /// <summary>
    /// An unknown key gives a new empty RewardCfg, never null, so callers get an empty AllMoney;
    /// each miss creates a separate object.
    /// </summary>
    public override RewardCfg GetCfg(int key)
    {
        if (Contains(key))
        {
            return base.GetCfg(key);
        }

        return new RewardCfg();
    }
}
