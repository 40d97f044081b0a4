/*=====================================================
Description:物品配置
 *=====================================================*/
using System.Collections.Generic;

/// <summary>
/// An item id and count pair. A currency can be stored through the MoneyType overload, cast to int.
/// </summary>
public class ItemData
{
    public int item;
    public int num;

    public ItemData()
    {

    }

    public ItemData(int item, int num)
    {
        this.item = item;
        this.num = num;
    }

    public ItemData(MoneyType item, int num)
    {
        this.item = (int)item;
        this.num = num;
    }
}

/// <summary>
/// One item-table row. The int flag fields count as true only when they equal exactly 1.
/// </summary>
public class ItemCfg : ICfg
{
    /// <summary>
    /// 物品Id
    /// </summary>
    public int id;  
    /// <summary>
    /// 名字描述
    /// </summary>
	public string _name;
    public string _description;
    /// <summary>
    /// 物品类型
    /// </summary>
    public EItemType type;        
    /// <summary>
    /// 分类叠加
    /// </summary>
    public int bagType;           
    /// <summary>
    /// 道具合成度
    /// </summary>
    public int compoundValue;     
    /// <summary>
    /// 叠加上限
    /// </summary>
    public int maxCount;      
    /// <summary>
    /// 品质框
    /// </summary>
    public EItemQuality quality; 
    /// <summary>
    /// 物品icon
    /// </summary>
    public string icon;   
    /// <summary>
    /// 是否可使用
    /// </summary>
    public int canUse;   
    /// <summary>
    /// 是否可销售
    /// </summary>
    public int canSell;  
    /// <summary>
    /// 是否可合成
    /// </summary>
    public int canCompound;   
    /// <summary>
    /// 道具合成规则
    /// </summary>
    public string needItem;   
    /// <summary>
    /// 售价
    /// </summary>
    public int price;         
    /// <summary>
    /// 使用效果
    /// </summary>
    public int useArg;
    /// <summary>
    /// 获取方式
    /// </summary>
    public int outputGoto;

    /// <summary>
    /// 需要的物品
    /// </summary>
    public List<ItemData> NeedItem = new List<ItemData>();
    /// <summary>
    /// 需要的卡牌
    /// </summary>
    public List<int> NeedCard = new List<int>();
    /// <summary>
    /// 是否可以放入背包
    /// </summary>
    public bool InBag
    {
        // InBag is true only when bagType is exactly 1.
        get { return bagType == 1; }
    }

    /// <summary>
    /// 是否可以使用
    /// </summary>
    public bool CanUse
    {
        get { return canUse == 1; }
    }

    /// <summary>
    /// 是否可售卖
    /// </summary>
    public bool CanSell
    {
        get { return canSell == 1; }
    }

    /// <summary>
    /// 是否可以合成
    /// </summary>
    public bool CanCompound
    {
        get { return canCompound == 1; }
    }


    /// <summary>
    /// 装备配置
    /// </summary>
    public EquipCfg Equip
    {
        get
        {
            // For equipment items, useArg is the EquipCfg id. For any other item type the result
            // is null, and it can also be null when that id is missing.
            if (type == EItemType.Equip)
                return EquipCfgHelper.instance.GetCfg(useArg);
            return null;
        }
    }


    /// <summary>
    /// 获取描述
    /// </summary>
    public string name
    {
        get 
        {
            return Language.text(_name);
        }
    }

    /// <summary>
    /// 描述
    /// </summary>
    public string description
    {
        get {
            return Language.text(_description);
        }
    }

    /// <summary>
    /// The list is filled on first access and then kept; the row is not read again if the Goto
    /// table changes later.
    /// </summary>
    private List<GotoCfg> outpuCfg;
    /// <summary>
    /// 获取方式
    /// </summary>
    public List<GotoCfg> OutputCfg
    {
        get
        {
            if (outpuCfg == null)
                outpuCfg = GotoCfgHelper.instance.GetGotoCfgList(outputGoto);
            return outpuCfg;
        }
    }

    public string GetKey() { return id.ToString(); }

    public void Init()
    {
        // Splits the needItem text into item requirements and card requirements, passing both
        // lists by reference.
        StringUtil.ToReward(needItem, ref NeedItem, ref NeedCard);
    }
}

public class ItemCfgHelper : BaseCfgHelper<ItemCfgHelper, ItemCfg>
{
    protected override void Init()
    {
        base.Init();
    }

    internal string GetTextureName(int id)
    {
        ItemCfg cfg = GetCfg(id);
        return cfg == null ? string.Empty : cfg.icon;
    }

    internal string GetItemName(int id)
    {
        ItemCfg cfg = GetCfg(id);
        return cfg == null ? string.Empty : cfg.name;
    }
}
