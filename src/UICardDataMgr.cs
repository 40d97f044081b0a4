/*
 * Holds the player's card list and builds the row data that the card grids show. SetCardData takes
 * the server list and sorts it by fighting from high to low; after that, AddCard, DeleteCard,
 * ChangeCard and the state setters edit it in place. The constructor subscribes ClearDatas to
 * Card_List_Refresh and Card_Change, so the cached All, Role and Monster row lists empty whenever
 * those are posted. GetLineDatas, GetPokedexLineDatas and GetSkillList cut a card or config list
 * into fixed-length rows inside these shared lists and return them. Dispose nulls the list and
 * zeroes the counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoLio.Square;

/// <summary>
/// 卡牌数据管理里
/// </summary>
public class UICardDataMgr : PureSingleton<UICardDataMgr>, IDispose
{
    /// <summary>
    /// 驯龙师里面的那张卡牌
    /// </summary>
    public CardVo card;

    public int UseFoodId;   //驯龙师界面多选喂养怪物的ID
    public List<CardVo> AllCardList = new List<CardVo>();        //全部卡牌

    /// <summary>
    /// GetLineDatas and GetPokedexLineDatas fill and return these same list objects, so a list a
    /// caller holds is emptied and refilled by the next call to either method or by ClearDatas.
    /// </summary>
    private List<CardLineData> AllCardData = new List<CardLineData>();        //全部卡牌最终
    private List<CardLineData> AllRoleCard = new List<CardLineData>();        //全部角色卡牌
    private List<CardLineData> AllMonsterCard = new List<CardLineData>();        //全部怪物卡牌
    private List<CardLineData> skillDatas = new List<CardLineData>();///抢取技能卡牌存储
    internal long RoleCardId;//选择攻击的ID
    internal int RoleCost;//选择攻击的消耗
    internal CardVo SelectedCard;//观察中卡牌存储
    /// <summary>
    /// Card capacity from the server, replaced by SetCardData and BuyPackage; GetLineDatas divides
    /// it by the line length to get the row count of the All tab.
    /// </summary>
    public int currCardLimit;
    /// <summary>
    /// Number of bag expansions bought so far; UICardUtil.BuyCount prices the next one using this
    /// count plus one.
    /// </summary>
    public int buyPackageCount;

    public int OnSelectMonster;
    public long OnSelectCard;
    /// <summary>
    /// Registers itself with DisposeDataMgr and subscribes to card messages; both list messages
    /// clear the row caches, so the next grid request rebuilds them.
    /// </summary>
    public UICardDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);

        MessageCenter.AddMessage<Int64>(EMessage.Card_BackHome, OnCardBack);
        MessageCenter.AddMessage(EMessage.Card_List_Refresh, ClearDatas);
        MessageCenter.AddMessage(EMessage.Card_Change, ClearDatas);
    }

    /// <summary>
    /// 清理缓存数据
    /// </summary>
    private void ClearDatas()
    {
        AllCardData.Clear();
        AllRoleCard.Clear();
        AllMonsterCard.Clear();
    }

    /// <summary>
    /// 卡牌归巢
    /// </summary>
    /// <param name="cardID"></param>
    private void OnCardBack(Int64 cardID)
    {
        // Cards are matched on onlyId, and an unknown ID is ignored.
        CardVo card = AllCardList.Find(a => a.onlyId == cardID);
        if (card)
        {
            card.restTime = TimerManager.serviceTime + 2500;
        }
    }


    public void SetCardData(UICardNetVo.CardListSVo cardListVo)
    {
        // The list object from the message is taken over rather than copied, so the Sort below
        // also reorders cardListVo.cardList.
        AllCardList = cardListVo.cardList;
        // The comparison b minus a orders cards by fighting from high to low, and ChangeCard
        // relies on this order when it inserts.
        AllCardList.Sort((a, b) => b.fighting - a.fighting);
        currCardLimit = cardListVo.currCardLimit;
        buyPackageCount = cardListVo.buyRoleCount;
        MessageCenter.PostMessage(EMessage.Card_List_Refresh);
        MessageCenter.PostMessage(EMessage.BattleTeam_Recheck);
        // ClearDatas is called here directly as well as through the Card_List_Refresh
        // subscription, so the caches end empty however MessageCenter delivers the post.
        ClearDatas();
    }

    /// <summary>
    /// 添加新卡  
    /// </summary>
    /// <param name="AddCard">新卡</param>
    internal void AddCard(CardVo AddCard)
    {
        // Dispose sets the list to null. Of the members here, only this one checks for that; the
        // rest assume a list is present.
        if (AllCardList == null)
        {
            return;
        }

        /// <summary>
        /// 如果是重复卡牌不加到列表中
        /// </summary>
        if (!AddCard.isDecompose)
        {
            // A new card is appended at the end rather than placed by fighting as ChangeCard does.
            // A card with isDecompose set is not stored, but it is still queued and the refresh is
            // still posted below.
            AllCardList.Add(AddCard);
        }

        // These acquisition ways hand the card to UIGetCardDatMgr's queue; for any other way the
        // card is only stored and the refresh posted.
        if (AddCard.wayType == GameType.GetWayType.TREASURE || AddCard.wayType == GameType.GetWayType.MONSTER_TASK_BATTLE
            || AddCard.wayType == GameType.GetWayType.TASK || AddCard.wayType == GameType.GetWayType.FRISTCHARGE
            || AddCard.wayType == GameType.GetWayType.USEITEM || AddCard.wayType == GameType.GetWayType.NOVICE || AddCard.wayType == GameType.GetWayType.TOPUP || AddCard.wayType == GameType.GetWayType.TOTALCOST
            || AddCard.wayType == GameType.GetWayType.FESTVIALTWO || AddCard.wayType == GameType.GetWayType.WORLDBOSS
            || AddCard.wayType == GameType.GetWayType.CHARGEORDER)
        {
            PureSingleton<UIGetCardDatMgr>.instance.EnQueue(AddCard);
        }

        #region //特化地继续查询场景
        // For these three ways, all of which are also queued above, GetNext is called on the queue
        // at once.
        if (AddCard.wayType == GameType.GetWayType.USEITEM || AddCard.wayType == GameType.GetWayType.WORLDBOSS || AddCard.wayType == GameType.GetWayType.CHARGEORDER)
        {
            PureSingleton<UIGetCardDatMgr>.instance.GetNext();
        }
        #endregion

        MessageCenter.PostMessage(EMessage.Card_List_Refresh);
        return;
    }

    /// <summary>
    /// 删除卡牌
    /// </summary>
    /// <param name="card"></param>
    internal void DeleteCard(long card)
    {
        // Removes every card with this onlyId; an unknown ID removes nothing but the refresh is
        // still posted.
        AllCardList.RemoveAll(a => a.onlyId == card);
        MessageCenter.PostMessage(EMessage.Card_List_Refresh);
    }
    /// <summary>
    /// 购买包裹
    /// </summary>
    /// <param name="vo"></param>
    internal void BuyPackage(UICardNetVo.BuyRolePackageSVo vo)
    {
        currCardLimit = vo.currPackageNum;
        buyPackageCount = vo.buyRoleCount;
        MessageCenter.PostMessage(EMessage.Card_List_Refresh);
    }
    /// <summary>
    /// 批量改变卡牌
    /// </summary>
    /// <param name="list"></param>
    internal void ChangeCard(List<CardVo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            ChangeCard(list[i]);
        }
        // One Card_Change is posted for the whole batch after all replacements. The single-card
        // overload posts nothing, so a direct call to it does not clear the caches.
        MessageCenter.PostMessage(EMessage.Card_Change);
    }
    /// <summary>
    /// 改变卡牌
    /// </summary>
    /// <param name="cardVo"></param>
    internal void ChangeCard(CardVo cardVo)
    {
        AllCardList.RemoveAll(a => a.onlyId == cardVo.onlyId);
        // The old copy is gone, and the new one goes before the first card whose fighting is not
        // higher, which keeps the high-to-low order. Example: with fighting 900, 700, 500 and a
        // new 700, the index is 1 and the card lands before the existing 700; a new 400 matches
        // nothing, gets -1 and is appended.
        int index = AllCardList.FindIndex(a => a.fighting<= cardVo.fighting);
        if (index == -1)
        {
            AllCardList.Add(cardVo);
        }
        else
        {
            AllCardList.Insert(index, cardVo);
        }
    }
    /// <summary>
    /// 通过卡牌Only的ID取CardVO
    /// </summary>
    /// <param name="cardId"></param>
    /// <returns></returns>
    internal CardVo GetCardOnly(long cardId)
    {
        return AllCardList.Find(a => a.onlyId == cardId);
    }

    internal List<CardVo> GetCardByBattleType(GameType.BattleType type)
    {
        return AllCardList.FindAll(a => a.battleType == type);
    }

    /// <summary>
    /// 获取防守中的卡牌
    /// </summary>
    /// <returns></returns>
    internal List<CardVo> GetDefenseCard()
    {
        var rt = AllCardList.FindAll(a => a.isDenfense);
        return rt;
    }

    /// <summary>
    /// The list is nulled rather than cleared, so members that touch AllCardList need SetCardData
    /// to run again first; only AddCard returns early instead.
    /// </summary>
    public void Dispose()
    {
        AllCardList = null;
        currCardLimit = 0;
        buyPackageCount = 0;
    }

    /// <summary>
    /// 获取全部卡牌页面的PartView
    /// </summary>
    /// <param name="tap"></param>
    /// <returns></returns>
    internal List<CardLineData> GetLineDatas(UICardTapRule tap)
    {
        // All three caches are emptied first, so each call rebuilds the requested tab from the
        // current list and the Count checks below see zero.
        ClearDatas();
        //开启数量/5
        int lineLimit = PureSingleton<UICardDataMgr>.instance.currCardLimit / WorldRule.role_Line_Length;
        // The All tab, and any tab not listed, is padded to lineLimit rows and ends with a null
        // row; Role and Monster build only as many rows as their cards need, with no padding or
        // null row.
        switch (tap)
        {
            case UICardTapRule.All:
            default:
                //提取所有卡牌
                if (AllCardData.Count == 0)
                {
                    //提取所有卡牌        
                    List<CardVo> allCard = PureSingleton<UICardDataMgr>.instance.AllCardList;
                    //总卡牌数量
                    var cardCount = allCard.Count;
                    //构成行数 少于限制的就用占位
                    var lineCount = cardCount / WorldRule.role_Line_Length;
                    //装载入检索资料
                    for (int i = 0; i < lineLimit; i++)
                    {
                        // The row count uses role_Line_Length and the slicing uses
                        // goods_Line_Length. Example, with both 5, currCardLimit 20 and 12 cards:
                        // lineLimit is 4 and lineCount 2, rows 0 and 1 take cards 0 to 9, row 2
                        // takes GetRange(10, 2), row 3 is an empty CardLineData, and then the null
                        // row follows. Cards beyond lineLimit rows are left out.
                        if (i < lineCount)
                        {
                            AllCardData.Add(new CardLineData(allCard.GetRange(i * WorldRule.goods_Line_Length, WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                        else if (i == lineCount)
                        {
                            // When the count is an exact multiple, this row takes a range of
                            // length 0, so it is empty but present.
                            AllCardData.Add(new CardLineData(allCard.GetRange(i * WorldRule.goods_Line_Length, cardCount % WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                        else
                        {
                            AllCardData.Add(new CardLineData());
                        }
                    }
                    AllCardData.Add(null);      // 增加一排空视图作为底端挡板
                }

                return AllCardData;
                
            case UICardTapRule.Role:
                if (AllRoleCard.Count == 0)
                {
                    //提取所有角色卡牌        
                    var allRoleCard = PureSingleton<UICardDataMgr>.instance.AllCardList.FindAll(a => a.CardCfg.cardType == CardType.Role);
                    //总角色卡牌数量
                    var RoleCardCount = allRoleCard.Count;
                    //构成行数 少于限制的就用占位
                    var RoleLineCount = RoleCardCount / WorldRule.role_Line_Length;

                    //装载入检索资料
                    for (int i = 0; i <= RoleLineCount; i++)
                    {
                        // The loop runs to RoleLineCount inclusive, so the last row holds the
                        // remainder: 12 role cards at 5 per row give two full rows and a row of 2,
                        // while 10 give two full rows and an empty third row.
                        if (i < RoleLineCount)
                        {
                            AllRoleCard.Add(new CardLineData(allRoleCard.GetRange(i * WorldRule.goods_Line_Length, WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                        else
                        {
                            AllRoleCard.Add(new CardLineData(allRoleCard.GetRange(i * WorldRule.goods_Line_Length, RoleCardCount % WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                    }
                }
                return AllRoleCard;

            case UICardTapRule.Monster:
                if (AllMonsterCard.Count == 0)
                {
                    //提取所有怪物卡牌        
                    var allMonsterCard = PureSingleton<UICardDataMgr>.instance.AllCardList.FindAll(a => a.CardCfg.cardType == CardType.Monster);
                    //总怪物卡牌数量
                    var MonsterCardCount = allMonsterCard.Count;
                    //构成行数 少于限制的就用占位
                    var monsterLineCount = MonsterCardCount / WorldRule.role_Line_Length;

                    //装载入检索资料
                    for (int i = 0; i <= monsterLineCount; i++)
                    {
                        if (i < monsterLineCount)
                        {
                            AllMonsterCard.Add(new CardLineData(allMonsterCard.GetRange(i * WorldRule.goods_Line_Length, WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                        else
                        {
                            AllMonsterCard.Add(new CardLineData(allMonsterCard.GetRange(i * WorldRule.goods_Line_Length, MonsterCardCount % WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                    }
                }
                return AllMonsterCard;
        }
    }

    /// <summary>
    /// 获取图鉴页面的PartView
    /// </summary>
    /// <param name="tap"></param>
    /// <returns></returns>
    internal List<CardLineData> GetPokedexLineDatas(UICardTapRule tap)
    {
        ClearDatas();

        //开启数量/5
        int lineLimit = CareerCfgHelper.instance.GetAllCfg().Count / WorldRule.role_Line_Length;
        switch (tap)
        {
            case UICardTapRule.All:
            default:

                if (AllCardData.Count == 0)
                {
                    List<CareerCfg> allCard = CareerCfgHelper.instance.GetAllCfg();
                    int mark = allCard.Count % WorldRule.role_Line_Length;
                    //总卡牌数量
                    var cardCount = allCard.Count;
                    //构成行数 少于限制的就用占位
                    var lineCount = cardCount / WorldRule.role_Line_Length;

                    // A remainder adds one row, so the loop ends exactly at the partial row: 23
                    // configs at 5 per row give lineLimit 5, with rows 0 to 3 full and row 4
                    // holding 3. With an exact multiple only full rows are built, and no null row
                    // is added as in GetLineDatas.
                    if (mark > 0)
                    {
                        lineLimit += 1;
                    }

                    for (int i = 0; i < lineLimit; i++)
                    {
                        if (i < lineCount)
                        {
                            AllCardData.Add(new CardLineData(allCard.GetRange(i * WorldRule.goods_Line_Length, WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                        else if (i == lineCount)
                        {
                            AllCardData.Add(new CardLineData(allCard.GetRange(i * WorldRule.goods_Line_Length, cardCount % WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                        else
                        {
                            AllCardData.Add(new CardLineData());
                        }
                    }
                }

                return AllCardData;

            case UICardTapRule.Role:
                // The Role and Monster tabs slice the configs CareerCfgHelper returns for each
                // card type, using the same inclusive loop and so the same possibly empty last
                // row.
                if (AllRoleCard.Count == 0)
                {
                    //提取所有角色卡牌        
                    var allRoleCard = CareerCfgHelper.instance.GetByCardType(CardType.Role);
                    //总角色卡牌数量
                    var RoleCardCount = allRoleCard.Count;
                    //构成行数 少于限制的就用占位
                    var RoleLineCount = RoleCardCount / WorldRule.role_Line_Length;

                    //装载入检索资料
                    for (int i = 0; i <= RoleLineCount; i++)
                    {
                        if (i < RoleLineCount)
                        {
                            AllRoleCard.Add(new CardLineData(allRoleCard.GetRange(i * WorldRule.goods_Line_Length, WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                        else
                        {
                            AllRoleCard.Add(new CardLineData(allRoleCard.GetRange(i * WorldRule.goods_Line_Length, RoleCardCount % WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                    }
                }
                return AllRoleCard;

            case UICardTapRule.Monster:
                if (AllMonsterCard.Count == 0)
                {
                    //提取所有怪物卡牌        
                    var allMonsterCard = CareerCfgHelper.instance.GetByCardType(CardType.Monster);
                    //总怪物卡牌数量
                    var MonsterCardCount = allMonsterCard.Count;
                    //构成行数 少于限制的就用占位
                    var monsterLineCount = MonsterCardCount / WorldRule.role_Line_Length;

                    //装载入检索资料
                    for (int i = 0; i <= monsterLineCount; i++)
                    {
                        if (i < monsterLineCount)
                        {
                            AllMonsterCard.Add(new CardLineData(allMonsterCard.GetRange(i * WorldRule.goods_Line_Length, WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                        else
                        {
                            AllMonsterCard.Add(new CardLineData(allMonsterCard.GetRange(i * WorldRule.goods_Line_Length, MonsterCardCount % WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
                        }
                    }
                }
                return AllMonsterCard;
        }
    }

    /// <summary>
    /// 获取技能卡牌
    /// </summary>
    /// <returns></returns>
    public List<CardLineData> GetSkillList(CardVo card)
    {
        // skillDatas is not touched by ClearDatas, so message-driven clears leave it alone; each
        // call empties and rebuilds it.
        skillDatas.Clear();
        //开启数量/5
        int lineLimit = PureSingleton<UICardDataMgr>.instance.currCardLimit / WorldRule.role_Line_Length;
        //提取所有怪物卡牌        
        var allMonsterCard = PureSingleton<UICardDataMgr>.instance.AllCardList.FindAll(a => a.CardCfg.cardType == CardType.Monster);
        // The card passed in is dropped, so the rows list only the other monster cards, cut like
        // the Monster tab with a last row that may be empty.
        allMonsterCard.RemoveAll(a => a.onlyId == card.onlyId);
        //总怪物卡牌数量
        var MonsterCardCount = allMonsterCard.Count;
        //构成行数 少于限制的就用占位
        var monsterLineCount = MonsterCardCount / WorldRule.role_Line_Length;

        //装载入检索资料
        for (int i = 0; i <= monsterLineCount; i++)
        {
            if (i < monsterLineCount)
            {
                skillDatas.Add(new CardLineData(allMonsterCard.GetRange(i * WorldRule.goods_Line_Length, WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
            }
            else
            {
                skillDatas.Add(new CardLineData(allMonsterCard.GetRange(i * WorldRule.goods_Line_Length, MonsterCardCount % WorldRule.goods_Line_Length).Select(a => new CardItemData(a)).ToList()));
            }
        }
        return skillDatas;

    }

    /// <summary>
    /// 设置当前卡牌数据
    /// </summary>
    /// <param name="cardID"></param>
    /// <param name="battleType"></param>
    internal void SetCardState(long cardID, GameType.BattleType battleType)
    {
        // Changes battleType on the stored card itself, with no message posted; an unknown ID is
        // ignored.
        CardVo card = AllCardList.Find(a => a.onlyId == cardID);
        if (card)
        {
            card.battleType = battleType;
        }
    }
    /// <summary>
    /// 检查满足条件
    /// </summary>
    /// <param name="meet"></param>
    /// <returns></returns>
    internal bool CheckMeetNum(int meet)
    {
        // GetCardOnly finds no card when OnSelectCard is not in the list, so OnSelectCard must
        // name a stored card before this is called.
        return GetCardOnly(OnSelectCard).meet >= meet;
    }
}
