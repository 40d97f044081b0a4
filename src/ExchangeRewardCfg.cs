/*
 * Exchange row pairing required goods with rewards; Init splits both strings on '|' and each entry
 * on '_', building ItemData from fields 1 and 2.
 */
using System;
using System.Collections.Generic;

public class ExchangeRewardCfg : ICfg
{
    public int id;
    public string needGoods;
    public string reward;
    public string name;

    public List<ItemData> NeedGoods = new List<ItemData>();
    public List<ItemData> RewardItem = new List<ItemData>();
    public List<string> text = new List<string>();

    public string GetKey()
    {
        return id.ToString();
    }

    public string Name { get { return Language.text(name); } }

    public void Init()
    {
        // Both strings are split before either loop runs, so a null needGoods throws before any
        // reward is added; the empty catch keeps whatever entries were already parsed.
        try
        {
            string[] temp = reward.Split('|');
            string[] goods = needGoods.Split('|');
            for (int i = 0; i < temp.Length; ++i)
            {
                string[] list = temp[i].Split('_');
                RewardItem.Add (new ItemData( int.Parse(list[1]), int.Parse(list[2])));
             
            }

            for (int i = 0; i < goods.Length; ++i)
            {
                string[] list = goods[i].Split('_');
                NeedGoods.Add(new ItemData(int.Parse(list[1]), int.Parse(list[2])));
            }
        }
        catch (Exception)
        {
        }
    }
}
