/*
 * Treasure draw type row keyed by type; localized text and CanFree are derived on access, and
 * AllReward collects every TreasureBoxCfg with the same type.
 */
using System.Collections.Generic;

public class TreasureTypeCfg : ICfg
{
    public int type;
    public SiteType siteType;
    public int costDiamonds;
    public string icon;
    public int drawNum;
    public string _title;
    public string _ShowTips;
    public int canFree;

    public string GetKey()
    {
        return type.ToString();
    }

    public void Init()
    {
    }

    public string ShowTips { get { return Language.text(_ShowTips); } }
    public string Title { get { return Language.text(_title); } }
    public bool CanFree { get { return canFree == 1; } }

    private List<TreasureBoxCfg> allReward;

    public List<TreasureBoxCfg> AllReward
    {
        get
        {
            // The box list is filtered once on first read and cached, so later changes to the box
            // table are not reflected.
            if(allReward == null)
            {
                allReward = TreasureBoxCfgHelper.instance.GetAllCfg().FindAll(a => a.type == type);
            }

            return allReward;
        }
    }
}
