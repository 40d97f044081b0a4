/*
 * Monster task row; Init turns the comma-separated monsterGroup into MonsterGroup and the reward
 * string into item and card lists through StringUtil. IsBoss and PositionCfg are derived from
 * isBoss and positionId.
 */
using System.Collections.Generic;

public class MonsterTaskCfg : ICfg
{
    public int id;
    public string name;
    public int needPopularity;
    public int isBoss;
    public int avPoint;
    public int positionId;
    public string monsterGroup;
    public int canOnbatterNum;
    public int cost;
    public string reward;
    public string icon;

    public List<int> MonsterGroup = new List<int>();
    public List<ItemData> RewardItem = new List<ItemData>();
    public List<int> RewardCard = new List<int>();

    public bool IsBoss { get { return isBoss == 1; } }
    public MapPosCfg PositionCfg { get { return MapPosCfgHelper.instance.GetCfg(positionId); } }

    public string GetKey()
    {
        return id.ToString();
    }

    public string Name { get { return Language.text(name); } }

    public void Init()
    {
        // MonsterGroup is replaced by the returned list, while the reward lists are passed by ref.
        MonsterGroup = StringUtil.ToListInt(monsterGroup, ',');
        StringUtil.ToReward(reward, ref RewardItem, ref RewardCard);
    }
}
