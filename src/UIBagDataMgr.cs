/*
 * Singleton store for the player's bag: it keeps every item stack received from the server, splits
 * stacks above the config limit into numbered groups, and answers count and lookup queries. Server
 * updates arrive through SetGoodsData, AddItem, ChangeNum and RemoveItem, which re-sort or filter
 * the list and drop the cached grid rows through ClearLineDatas. AddItem, ChangeNum and RemoveItem
 * also post Bag_List_Refresh, and gains raise reward popups or currency messages. GetLineData and
 * the ToLineData helpers cut items into rows of WorldRule.goods_Line_Length cells for the bag
 * grid, cached per tab until the next change.
 */
using System.Collections.Generic;
using System.Linq;
using System;

public class UIBagDataMgr : PureSingleton<UIBagDataMgr>, IDispose
{
    /// <summary>
    /// 玩家背包总容量，包括背包库存物品数（库存满不能继续放物品）
    /// </summary>
    public int bagCount;
    /// <summary>
    /// 购买可移动背包的次数
    /// </summary>
    public int buyPackageCount;
    
    /// <summary>
    ///  所有在背包格子&库存的物品
    /// </summary>
    public List<GoodsSVo> bagAllList { get; private set; }
    /// <summary>
    /// 在背包的物品（不包括库存）需要刷新背包->BagDatas
    /// </summary>
    public List<GoodsSVo> InBagList
    {
        // Rebuilt by FindAll on each access, so every use returns a new list and filters the whole
        // bag again.
        get { return bagAllList.FindAll(a => a.Cfg.InBag == true); }
    }
    //在背包那边需要刷新->BagLibliryDatas
    public List<GoodsSVo> bagLibliryList { get; private set; }

    /// <summary>
    /// 选中的背包格子
    /// </summary>
    public int OnSelectIndex;
    /// <summary>
    /// 当前选中的物品
    /// </summary>
    public GoodsSVo SelectItem;

    /// <summary>
    /// 当前选中的卡牌
    /// </summary>
    public long OnSelectCard;

    #region 布局分类列表相关
    /// <summary>
    /// Row caches per tab; an empty list means the rows must be rebuilt, and ClearLineDatas empties
    /// all four after any change.
    /// </summary>
    private List<BagLineData> BagDatas = new List<BagLineData>();
    private List<BagLineData> FoodDatas = new List<BagLineData>();
    private List<BagLineData> EquipDatas = new List<BagLineData>();
    private List<BagLineData> CrystalDatas = new List<BagLineData>();
    #endregion
    public UIBagDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    /// <summary>
    /// Replaces the whole bag from a server list; a null list becomes empty. Stacks are split
    /// before sorting so the extra groups sit next to their base item, and the library list is
    /// reset to empty.
    /// </summary>
    public void SetGoodsData(List<GoodsSVo> itemList, int bagCount, int buyPackageCount)
    {
        this.bagCount = bagCount;
        this.buyPackageCount = buyPackageCount;
        bagAllList = itemList;
        if (bagAllList == null)
            bagAllList = new List<GoodsSVo>();
        for (int i = 0, iMax = bagAllList.Count; i < iMax; i++)
        {
            GroupingToList(bagAllList[i]);
        }
        SortList();
        bagLibliryList = new List<GoodsSVo>();
        ClearLineDatas();
    }
    //排序
    void SortList()
    {
        // Orders by config id, then by group, so the split stacks of one item sit together with
        // group 0 first; ids 5 and 3 give 5 - 3 = 2, placing 3 before 5.
        bagAllList.Sort((a, b) =>
        {
            if (a.baseId - b.baseId == 0)
            {
                return a.group - b.group;
            }
            return a.baseId - b.baseId;
        });
    }
    #region  设置数据
    void CheckRedPoint()
    { }

    /// <summary>
    /// 添加背包物品
    /// </summary>
    public void AddItem(GoodsSVo bagVo)
    {
        bagAllList.Add(bagVo);
        // Read before GroupingToList, which can cut goodsNum down to the stack limit, so popups
        // report the full amount received.
        int gainNum = bagVo.goodsNum;
        GroupingToList(bagVo);
        SortList();
        ItemData data = new ItemData(bagVo.baseId, gainNum);
        // Non-currency gains from monster drops, battle tasks and tasks open the get-item view,
        // while group-monster and cave-box gains post an idle reward message instead; currency
        // gains notify here only when the way type is group-monster.
        if (bagVo.Cfg.type != EItemType.Currency)
        {
            if ((bagVo.wayType == GameType.GetWayType.MONSTER_DROP)
                || (bagVo.wayType == GameType.GetWayType.MONSTER_TASK_BATTLE)
                || (bagVo.wayType == GameType.GetWayType.TASK))
            {
                List<ItemData> tmp = new List<ItemData>();
                tmp.Add(data);
                UIGetItemMgr.OpenView(tmp);
            }
            else if (bagVo.wayType == GameType.GetWayType.GROUPMONSTER
                || bagVo.wayType == GameType.GetWayType.CAVE_BOX)
            {
                GuajiRewardData gr = new GuajiRewardData();
                gr.isItem = true;
                gr.id = bagVo.baseId;
                gr.num = gainNum;
                MessageCenter.PostMessage(EMessage.Create_Guaji_Reward, gr);
            }
        }
        else
        {
            if (bagVo.wayType == GameType.GetWayType.GROUPMONSTER)
            {
                MessageCenter.PostMessage(EMessage.When_Group_Get, data);
            }
        }

        ClearLineDatas();
        MessageCenter.PostMessage(EMessage.Bag_List_Refresh);

        if (bagVo.Cfg.type == EItemType.Currency)
        {
            // Currency ids are cast straight to EMessage, so each currency id is also the message
            // id its listeners subscribe to.
            MessageCenter.PostMessage((EMessage)bagVo.baseId);
            if (bagVo.baseId == (int)MoneyType.Popularity)
            {
                // An old amount of 0 lets any popularity popup whose threshold lies between 1 and
                // gainNum fire.
                JudgePopup(0, gainNum);
                //钥匙
                MessageCenter.PostMessage(EMessage.Locke_Level_Refresh);
            }
        }
    }

    /// <summary>
    /// Splits a stack above the config maxCount in place: the original keeps maxCount as group 0,
    /// full clones take groups 1 to cnt-1, and any remainder becomes group cnt. With maxCount 10
    /// and 25 items, cnt is 2, giving groups 0 and 1 of 10 each and group 2 of 5; a maxCount of 0
    /// means no split.
    /// </summary>
    void GroupingToList(GoodsSVo bagVo)
    {
        if (bagVo.Cfg.maxCount != 0 && bagVo.goodsNum > bagVo.Cfg.maxCount)
        {
            int cnt = bagVo.goodsNum / bagVo.Cfg.maxCount;
            for (int i = 0; i < cnt - 1; i++)
            {
                // MemberwiseClone is a shallow copy, so each clone shares any reference-type
                // fields with the original.
                GoodsSVo temp = bagVo.MemberwiseClone() as GoodsSVo;
                temp.goodsNum = bagVo.Cfg.maxCount;
                temp.group = i + 1;
                bagAllList.Add(temp);
            }
            if (bagVo.goodsNum % bagVo.Cfg.maxCount != 0)
            {
                GoodsSVo temp = bagVo.MemberwiseClone() as GoodsSVo;
                temp.goodsNum = bagVo.goodsNum % bagVo.Cfg.maxCount;
                temp.group = cnt;
                bagAllList.Add(temp);
            }
            bagVo.goodsNum = bagVo.Cfg.maxCount;
            bagVo.group = 0;
        }
    }

    /// <summary>
    /// 删除物品
    /// </summary>
    public void RemoveItem(int itemId)
    {
        // Removes every group of the item id at once, not a single stack.
        bagAllList.RemoveAll(bagVo => bagVo.baseId == itemId);
        ClearLineDatas();
        MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
    }

    /// <summary>
    /// 改变数量
    /// </summary>
    public void ChangeNum(int id, int num, GameType.GetWayType wayType)
    {
        if (bagAllList == null)
        {
            OutLog.LogError("BagAllList is null------UIBagDataMgr.cs");
            return;
        }
        // Taken before any change because num is the new total, not a delta; gains are reported as
        // num - oldNum.
        int oldNum = GetItemNum(id);
        if (num == 0)//当数量为0时删除
        {
            RemoveItem(id);
        }
        else // 当数量不为0
        {
            // Find returns the first stack of the id; all stacks are then removed and the new
            // total is re-split starting from that one object.
            GoodsSVo vo = bagAllList.Find(a => a.baseId == id);

            if (vo == null)
            {
                vo = new GoodsSVo();
                vo.baseId = id;
                vo.goodsNum = num;
                vo.wayType = wayType;
            }
            else
            {
                bagAllList.RemoveAll(a => a.baseId == id);//去除所有的
                vo.goodsNum = num;
            }
            bagAllList.Add(vo);
            GroupingToList(vo);
            SortList();
        }

        ItemCfg cfg = ItemCfgHelper.instance.GetCfg(id);
        // Currency messages fire on every change, but gain handling runs only when the total
        // rises; going from 40 to 55 reports 15.
        if (cfg.type == EItemType.Currency)
        {
            MessageCenter.PostMessage((EMessage)cfg.id);
            if (num > oldNum)
            {
                if (wayType == GameType.GetWayType.GROUPMONSTER)
                {
                    ItemData data = new ItemData(id, num - oldNum);
                    MessageCenter.PostMessage(EMessage.When_Group_Get, data);
                }
                if (cfg.id == (int)MoneyType.Popularity)
                {
                    //钥匙
                    MessageCenter.PostMessage(EMessage.Locke_Level_Refresh);
                    // Checks popup thresholds crossed between the old and new totals.
                    JudgePopup(oldNum, num);

                }
            }
        }
        else if (wayType == GameType.GetWayType.MONSTER_DROP
                || wayType == GameType.GetWayType.MONSTER_TASK_BATTLE
                || wayType == GameType.GetWayType.TASK)
        {
            List<ItemData> tmp = new List<ItemData>();
            if (tmp.Count != 0)
            {
                tmp.Clear();
            }
            ItemData data = new ItemData(id, num - oldNum);
            tmp.Add(data);
            UIGetItemMgr.OpenView(tmp);
        }else if(wayType == GameType.GetWayType.GROUPMONSTER
            || wayType == GameType.GetWayType.CAVE_BOX)
        {
            GuajiRewardData gr = new GuajiRewardData();
            gr.isItem = true;
            gr.id = id;
            gr.num = num - oldNum;
            MessageCenter.PostMessage(EMessage.Create_Guaji_Reward, gr);
        }
        ClearLineDatas();
        MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
    }
    /// <summary>
    /// 刷新背包容量
    /// </summary>
    internal void RefreshCount(int currCount)
    {
        bagCount = currCount;
        // Cached rows are dropped because the All tab's row count depends on bagCount.
        ClearLineDatas();
        MessageCenter.PostMessage(EMessage.Bag_Count_Refresh);
    }
    /// <summary>
    /// 刷新购买背包次数
    /// </summary>
    internal void RefreshBuyCount(int count)
    {
        buyPackageCount = count;
    }
    #endregion


    #region 合成物品
    public int GetBagLibliryIndex(GoodsSVo vo)
    {
        // Returns -1 when no library entry has the same config id.
        return bagLibliryList.FindIndex(bagVo => bagVo.baseId == vo.baseId);
    }

    /// <summary>
    /// 获取能合成的物品列表
    /// </summary>
    public int GetCanSynthesisNum(ref List<ItemCfg> sysList)
    {
        foreach (var item in sysList.ToList())
        {
            sysList.Insert(0, item);
        }

        return sysList.Count;

    }
    #endregion

    #region 获取某一物品
    /// <summary>
    /// 根据配置id所获取的物品列表
    /// </summary>
    public List<GoodsSVo> GetItemByCfgID(int id)
    {
        // Returns every group of the id; the list is empty when none is held.
        return bagAllList.FindAll(a => a.baseId == id);
    }

    /// <summary>
    /// 获取某一物品
    /// </summary>
    public GoodsSVo GetItem(int id, int group = 0)
    {
        // Group 0 is the first or only stack of an item; returns null when nothing matches.
        return bagAllList.Find(a => a.baseId == id && a.group == group);
    }

    public int GetItemNum(int id)
    {
        List<GoodsSVo> list = GetItemByCfgID(id);
        // Sums all groups, so split stacks count in full; 10 + 10 + 5 gives 25.
        return list.Count > 0 ? list.Sum(a => a.goodsNum) : 0;
    }
    public int GetItemNum(MoneyType mt)
    {
        return GetItemNum((int)mt);
    }

    public bool ContainsItem(int itemID)
    {
        return GetItemByCfgID(itemID).Count > 0;
    }

    #endregion
    #region 分类获取物品
    /// <summary>
    /// 获取指定分类的背包物品
    /// 不可出现数据修改的逻辑
    /// </summary>
    /// <param name="tap">所有/食物/道具 </param>
    public List<BagLineData> GetLineData(EUIGoodsType tap)
    {
        switch (tap)
        {
            // Unknown tabs fall through to the All layout.
            case EUIGoodsType.All:
            default:
                // Rebuilt only when empty; a built All list always holds at least the trailing
                // null, so it stays cached until ClearLineDatas.
                if (BagDatas.Count == 0)
                {
                    // Rows cover the whole capacity rounded up: full rows of items, one partial
                    // row, then empty rows. With row length 5, capacity 23 and 12 items there are
                    // 5 rows; rows 0 and 1 hold 5 items, row 2 holds 2, and rows 3 and 4 are
                    // empty.
                    int rows = bagCount / WorldRule.goods_Line_Length;
                    if (bagCount % WorldRule.goods_Line_Length > 0)
                    {
                        rows++;
                    }
                    int bagSpace = InBagList.Count;
                    int fileds = bagSpace / WorldRule.goods_Line_Length;
                    for (int i = 0; i < rows; i++)
                    {
                        if (i < fileds)
                        {
                            BagDatas.Add(new BagLineData(InBagList
                                .GetRange(i * WorldRule.goods_Line_Length, WorldRule.goods_Line_Length)
                                .Select(a => new UIBagItemData(a)).ToList()));

                        }
                        else if (i == fileds)
                        {

                            BagDatas.Add(new BagLineData(
                                InBagList.GetRange(i * WorldRule.goods_Line_Length, bagSpace % WorldRule.goods_Line_Length)
                                .Select(a => new UIBagItemData(a)).ToList()));
                        }
                        else
                        {
                            BagDatas.Add(new BagLineData());
                        }
                    }
                    // The list ends with one null entry after the grid rows.
                    BagDatas.Add(null);
                }
                return BagDatas;
            case EUIGoodsType.Food:
                if (FoodDatas.Count == 0)
                {
                    List<GoodsSVo> foodList = InBagList.FindAll(a => a.Cfg.type == EItemType.Food);
                    FoodDatas = ToLineData(foodList);
                }
                return FoodDatas;
            case EUIGoodsType.Crystal:
                if (CrystalDatas.Count == 0)
                {
                    // The Crystal tab lists every compoundable item config, whether or not the
                    // player owns any, rather than bag stacks.
                    var list = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetAllCfg().
                        FindAll(a => a.CanCompound);
                    CrystalDatas = ToLineData(list);
                }
                return CrystalDatas;
        }
    }

    /// <summary>
    /// 获取装备
    /// </summary>
    public List<BagLineData> GetEquipLineData(int slot)
    {
        // Not cached: rebuilt on each call for the given equipment slot, keeping only equips whose
        // config carries equip data.
        EquipDatas.Clear();
        List<GoodsSVo> equipList = InBagList.FindAll(a => a.Cfg.type == EItemType.Equip);
        equipList = equipList.FindAll(a => a.Cfg.Equip != null && a.Cfg.Equip.slot == slot);
        EquipDatas = ToLineData(equipList);
        return EquipDatas;
    }
    /// <summary>
    /// 将一个数据集转换成一行行数据
    /// </summary>
    List<BagLineData> ToLineData(List<GoodsSVo> equipList)
    {
        // Cuts items into rows of the line length; the loop runs to dataLength / length inclusive,
        // so there is always a final partial row, which is empty when the count is an exact
        // multiple. With length 5, 10 items give two full rows and one empty row, and 0 items give
        // a single empty row.
        List<BagLineData> equipDatas = new List<BagLineData>();
        int dataLength = equipList.Count;
        int rows = dataLength / WorldRule.goods_Line_Length;
        for (int i = 0; i <= rows; i++)
        {
            if (i < rows)
            {
                equipDatas.Add(new BagLineData(equipList
                    .GetRange(i * WorldRule.goods_Line_Length, WorldRule.goods_Line_Length)
                    .Select(a => new UIBagItemData(a)).ToList()));
            }
            else
            {
                equipDatas.Add(new BagLineData(equipList
                    .GetRange(i * WorldRule.goods_Line_Length, dataLength % WorldRule.goods_Line_Length)
                    .Select(a => new UIBagItemData(a)).ToList()));
            }
        }
        return equipDatas;
    }

    List<BagLineData> ToLineData(List<ItemCfg> equipList)
    {
        // Same row cutting for configs; cells are built from the config with two false flags
        // instead of from a bag stack.
        List<BagLineData> equipDatas = new List<BagLineData>();
        int dataLength = equipList.Count;
        int rows = dataLength / WorldRule.goods_Line_Length;
        for (int i = 0; i <= rows; i++)
        {
            if (i < rows)
            {
                equipDatas.Add(new BagLineData(equipList
                    .GetRange(i * WorldRule.goods_Line_Length, WorldRule.goods_Line_Length)
                    .Select(a => new UIBagItemData(a, false, false)).ToList()));
            }
            else
            {
                equipDatas.Add(new BagLineData(equipList
                    .GetRange(i * WorldRule.goods_Line_Length, dataLength % WorldRule.goods_Line_Length)
                    .Select(a => new UIBagItemData(a, false, false)).ToList()));
            }
        }
        return equipDatas;
    }

    internal List<BagLineData> GetCrystalLineData()
    {
        // Unlike the Crystal tab, this lists the crystal stacks actually held in the bag, and it
        // is not cached.
        List<GoodsSVo> list = InBagList.FindAll(x => x.Cfg.type == EItemType.Crystal);
        return ToLineData(list);
    }
    #endregion

    //背包shengyu
    public int GetRestNum()
    {
        // Free slots; each split group counts as one slot, and the result goes negative if held
        // stacks exceed capacity.
        return bagCount - InBagList.Count;
    }
    /// <summary>
    /// 强制移除缓存
    /// </summary>
    public void ClearLineDatas()
    {
        BagDatas.Clear();
        FoodDatas.Clear();
        EquipDatas.Clear();
        CrystalDatas.Clear();
    }

    /// <summary>
    /// 类型为热度的弹窗的触发
    /// 获得通行证
    /// </summary>
    void JudgePopup(int nowNum, int afterNum)
    {
        // Opens at most one popup: the first threshold t, in config order, with nowNum < t <=
        // afterNum. Going from 90 to 120 fires a threshold of 100 but not 90 or 150.
        var list = PopupCfgHelper.instance.GetCfgByType(TriggerType.Popularity);
        foreach (var p in list)
        {
            // triggerArg must parse as an integer, or int.Parse throws.
            int triggerNum = int.Parse(p.triggerArg);//触发热度
            if (triggerNum > nowNum && triggerNum <= afterNum)
            {
                PureSingleton<UIPopupDataMgr>.instance.OpenView(p);
                break;
            }
        }
    }
    public void Dispose()
    {
        bagAllList.Clear();
        InBagList.Clear();
        ClearLineDatas();
    }
}
/// <summary>
/// 出售或者合成的时候临时存储的Vo
/// </summary>
public class Bag2SaleNumVo
{
    public SendType type;
    public GoodsSVo goods;
}
