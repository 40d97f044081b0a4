/*
 * Sign-in count reward row; Init expands reward into item and card lists through
 * StringUtil.ToReward, swallowing any exception thrown there.
 */
using System;
using System.Collections.Generic;

public class SignNumRewardCfg : ICfg
{
    public int id;
    public int number;
    public string reward;

    public List<ItemData> RewardItem = new List<ItemData>();
    public List<int> RewardCard = new List<int>();

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
        try
        {
            StringUtil.ToReward(reward, ref RewardItem, ref RewardCard);
        }
        catch (Exception)
        {
        }
    }
}
