using LitJson;
using System.Collections.Generic;


/// <summary>
/// Class change data, keyed by id.
/// </summary>
public class TransferCfg : ICfg
{
    public int id;//编号
    public string needItem;//所需材料[{类型,ID,数值}]
    public int targetCareer;//转职目标职业
    public int needMeet;//解锁条件
    public int needHonor;//花费荣耀
    public int hp;//体魄
    public int solid;//力量
    public int power;//智力
    public int mp;//魔力
    public int deft;//灵巧
    public int lucky;//幸运

    /// <summary>
    /// Filled from needItem in Init, which splits the parsed text into items and cards.
    /// </summary>
    public List<ItemData> NeedItem = new List<ItemData>();
    public List<int> NeedCard = new List<int>();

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
        StringUtil.ToReward(needItem, ref NeedItem, ref NeedCard);
    }
}
