/*
 * Holds one cave task row and, in Init, expands its raw reward, monster and treasure-box strings
 * through StringUtil into the typed lists beside them. Those lists start empty and are passed by
 * ref, so Init must run before they are read. PositionCfg and Name are looked up again on every
 * access.
 */
using System.Collections.Generic;

public class CaveTaskCfg : ICfg
{
    public int id;
    public string name;
    public int position;
    public int needPopularity;
    public int duration;
    public string reward;
    public string treaseBox;
    public int canOnbatterNum;
    public string monsters;
    public string icon;
    public int cost;

    public List<ItemData> RewardItem = new List<ItemData>();
    public List<int> RewardCard = new List<int>();
    public List<int> TreaseBoxID = new List<int>();
    public List<float> TreaseBoxPos = new List<float>();
    public List<int> MonsterID = new List<int>();
    public List<float> MonsterPos = new List<float>();

    public MapPosCfg PositionCfg { get { return MapPosCfgHelper.instance.GetCfg(position); } }

    public string GetKey()
    {
        return id.ToString();
    }

    public string Name { get { return Language.text(name); } }

    public void Init()
    {
        StringUtil.ToReward(reward, ref RewardItem, ref RewardCard);

        // ToItemPos takes the position list before the ID list, the reverse of the field order
        // above.
        StringUtil.ToItemPos(monsters, ref MonsterPos, ref MonsterID);
        StringUtil.ToItemPos(treaseBox, ref TreaseBoxPos, ref TreaseBoxID);
    }
}
