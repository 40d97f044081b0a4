/*
 * Holds one cumulative-online reward row, and Init turns its reward string into RewardItem
 * entries.
 */
using System;
using System.Collections.Generic;

public class CumulativeOnlineCfg : ICfg
{
    public int id;
    public int onLineTime;
    public string reward;
    public string icon;
    public string name;

    public List<ItemData> RewardItem = new List<ItemData>();

    public string GetKey()
    {
        return id.ToString();
    }

    public string Name { get { return Language.text(name); } }

    public void Init()
    {
        try
        {
            string[] temp = reward.Split('|');
            if (temp == null)
            {
                string[] list = reward.Split('_');
                RewardItem.Add(new ItemData(int.Parse(list[1]), int.Parse(list[2])));
            }
            else
            {
                // Each '|' entry is split on '_' with field 0 unused and fields 1 and 2 building
                // the ItemData, so "Item_1001_5|Item_2002_3" gives (1001,5) and (2002,3); a
                // malformed entry throws into the empty catch, keeping earlier entries and
                // skipping later ones.
                for(int i = 0; i < temp.Length; ++i)
                {
                    string[] list = temp[i].Split('_');
                    RewardItem.Add(new ItemData(int.Parse(list[1]), int.Parse(list[2])));
                }
            }
        }
        catch (Exception)
        {
        }
    }
}
