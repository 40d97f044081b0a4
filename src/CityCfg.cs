/** This is an automatically generated class by Luban. Please do not modify it. **/
using System.Collections.Generic;

/// <summary>
/// A city level entry; produce is parsed into RewardItem when the row is initialised.
/// </summary>
public class CityCfg : ICfg
{
    public int id;
    public int level;
    public int type;
    public int needBoom;
    public string produce;
    public int consumeBoom;

    public List<ItemData> RewardItem = new List<ItemData>();

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        StringUtil.ToReward(produce, ref RewardItem);
    }
}
