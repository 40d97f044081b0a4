/*
 * Daily task row whose Init parses the reward string twice: once into a single item or card, then
 * into the RewardItem and RewardCard lists through StringUtil.ToReward. Reset and keep flags are
 * true only when their field is 1.
 */
using System;
using System.Collections.Generic;

public class DailyTaskCfg : ICfg
{
    public int id;
    public string name;
    public string des;
    public int reset;
    public string args;
    public string reward;
    public ItemData item;
    public CardCfg card;
    public int iskeep;

    public List<ItemData> RewardItem = new List<ItemData>();
    public List<int> RewardCard = new List<int>();

    public bool Resrt { get { return reset == 1; } }
    public bool IsKeep { get { return iskeep == 1; } }

    public string GetKey()
    {
        return id.ToString();
    }

    public string Name { get { return Language.text(name); } }
    /// <summary>
    /// args is passed as one format argument, which Language also translates as a key before it
    /// fills {0}.
    /// </summary>
    public string Des { get { return Language.text(des, args); } }

    public void Init()
    {
        try
        {
            // "Item_1001_5" sets item to (1001,5) and "Card_7" looks up card 7; other prefixes
            // leave both null, and a parse failure is swallowed so the list parse below still
            // runs.
            string[] temp = reward.Split('_');
            if (temp[0].CompareTo("Item") == 0)
            {
                item = new ItemData(int.Parse(temp[1]), int.Parse(temp[2]));
            }
            else if (temp[0].CompareTo("Card") == 0)
            {
                card = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(int.Parse(temp[1]));
            }
        }
        catch (System.Exception)
        {
        }

        StringUtil.ToReward(reward, ref RewardItem, ref RewardCard);
    }
}
