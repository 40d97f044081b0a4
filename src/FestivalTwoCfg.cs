/*
 * Festival purchase row with a price; Init expands the reward string into item and card lists
 * through StringUtil.ToReward, and Name is localized through Language.
 */
using System.Collections.Generic;

public class FestivalTwoCfg : ICfg
{
    public int id;
    public int price;
    public string reward;
    public string name;

    public List<ItemData> RewardItem = new List<ItemData>();
    public List<int> RewardCard = new List<int>();

    public string GetKey()
    {
        return id.ToString();
    }

    public string Name { get { return Language.text(name); } }

    public void Init()
    {
        StringUtil.ToReward(reward, ref RewardItem, ref RewardCard);
    }
}
