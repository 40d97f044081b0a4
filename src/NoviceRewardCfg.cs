/*
 * Holds one novice reward row, and Init turns its reward string into RewardItem entries.
 */
using System;
using System.Collections.Generic;

public class NoviceRewardCfg : ICfg
{
    public int id;
    public string reward;

    public List<ItemData> RewardItem = new List<ItemData>();

    public string GetKey()
    {
        return id.ToString();
    }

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
                // Each '|' entry is split on '_' and fields 1 and 2 become an ItemData; a
                // malformed entry throws into the empty catch, keeping earlier entries.
                for (int i = 0; i < temp.Length; ++i)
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
