/*
 * Handles welfare replies and pushes from the server. ProcessNetMessage casts the command to
 * WelfareCmd, hides the waiting indicator for ordinary replies and dispatches on the command. Info
 * replies are deserialized into a UIWelfareNetVo type and stored in UIWelfareDatMgr, and some of
 * them report to GameInitRequest during startup loading. Claim replies are read as CommonResult: a
 * failure shows a tip and stops, while success re-requests the matching info and opens a reward
 * view. That reward view uses a config found by an id already held in UIWelfareDatMgr, such as
 * rewardID, onlineRewardId or ToTaiQianId.
 */
using System.Collections.Generic;

using UnityEngine;
using SynoLio.Square;

public class UIWelfareReception : NetBaseReception<UIWelfareReception>,INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        WelfareCmd cmd = (WelfareCmd)mCmd;
        // The waiting indicator is hidden only outside init loading and outside data fetching, and
        // only for commands ordered before PUSH_ACTIVITY_END in the enum. Commands at or after it
        // in the enum leave the indicator alone.
        if (!GameInitRequest.isInitRequest && cmd < WelfareCmd.PUSH_ACTIVITY_END && !GameInitRequest.isGettingData) UIWaiting.Hide();

        switch (cmd)
        {

            case WelfareCmd.GET_ONLINE_REWARD:
                #region 在线奖励领取

                var result = Util.ToObject<CommonResult>(json);
                // On failure the case returns before posting any message or changing any state.
                if (result.result != EResultCode.success)
                {
                    NetResultCode.TipResult(result.result);
                    return;
                }
                // The stored online reward id is posted so the panel refreshes only that item.
                MessageCenter.PostMessage(EMessage.Refresh_Online_Item, PureSingleton<UIWelfareDatMgr>.instance.onlineRewardId);

                var online = BaseCfgHelper<CumulativeOnlineCfgHelper, CumulativeOnlineCfg>.instance.GetCfg(PureSingleton<UIWelfareDatMgr>.instance.onlineRewardId);
                // A missing config logs and returns. This skips the red-point check, the reward
                // view and the info refresh.
                if (online == null)
                {
                    OutLog.Log("CumulativeOnlineCfg Is Null,This Id is" + PureSingleton<UIWelfareDatMgr>.instance.onlineRewardId);
                    return;
                }
                MessageCenter.PostMessage(EMessage.RedPoint_Online_Check);
                UIGetItemMgr.OpenView(online.RewardItem);

                // The refreshed data arrives in the GET_ONLINE_INFO case.
                UIWelfareRequest.GetOnlineInfo();

                #endregion

                break;
            case WelfareCmd.GET_ONLINE_INFO:
                #region 在线时间

                var resultOnline = Util.ToObject<UIWelfareNetVo.GetOnlineInfoSVo>(json);
                PureSingleton<UIWelfareDatMgr>.instance.GetOnlineInfo(resultOnline);

                // During init loading each of these info replies calls GameInitRequest.Reception.
                // The card, novice, top-up and festival-one info cases call ReceptionData instead,
                // whether or not init is running.
                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
                #endregion

                break;
            case WelfareCmd.GET_SIGN_INFO:
                #region 签到信息获取

                var resultPush = Util.ToObject<UIWelfareNetVo.PushSignInfoSVo>(json);
                PureSingleton<UIWelfareDatMgr>.instance.GrtSignInfo(resultPush);

                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
                #endregion

                break;

            case WelfareCmd.GET_SIGN:
                #region 签到

                var resultsSign = Util.ToObject<CommonResult>(json);
                if (resultsSign.result != EResultCode.success)
                {
                    NetResultCode.TipResult(resultsSign.result);
                    return;
                }

                // The daily reward is keyed by the server clock's day of month. For example, a
                // server date on the 14th reads DailySignCfg id 14.
                int day = TimerUtils.GetServerTime().Day;
                var dailySign = BaseCfgHelper<DailySignCfgHelper, DailySignCfg>.instance.GetCfg(day);
                if (dailySign == null)
                {
                    OutLog.Log("DailySignCfg Is Null,This Day is" + TimerUtils.GetServerTime().Day);
                    return;
                }
                // Sign info is re-requested only after the config is found.
                UIWelfareRequest.GetSignInfo();
                var items = new List<ItemData>();
                items.Add(dailySign.Rewad);
                UIGetItemMgr.OpenView(items);

                #endregion

                break;

            case WelfareCmd.BUQIAN:
                #region 补签

           
                // A make-up sign-in shares the daily config table, but its reward is keyed by
                // UIWelfareDatMgr.rewardID rather than the server day.
                var resultBuqian = Util.ToObject<CommonResult>(json);
                if (resultBuqian.result != EResultCode.success)
                {
                    NetResultCode.TipResult(resultBuqian.result);
                    return;
                }

                var dailySign2 = BaseCfgHelper<DailySignCfgHelper, DailySignCfg>.instance.GetCfg(PureSingleton<UIWelfareDatMgr>.instance.rewardID);
                if (dailySign2 == null)
                {
                    OutLog.Log("DailySignCfg Is Null,This Day is" + PureSingleton<UIWelfareDatMgr>.instance.rewardID);
                    return;
                }
                UIWelfareRequest.GetSignInfo();

                // This reuses the items variable declared in the GET_SIGN case. Locals declared in
                // one switch section are in scope across the whole switch, so it must be assigned
                // here before use.
                items = new List<ItemData>();
                items.Add(dailySign2.Rewad);
                UIGetItemMgr.OpenView(items);
                // Records the configured welfare_buqian_cost through TDGAUtil.
                TDGAUtil.OnRecordTalkingData(WorldRule.welfare_buqian_cost, "补签");

                #endregion

                break;

            case WelfareCmd.GET_CARD_INFO:
                #region 每日卡牌奖励

                var resultsCard = Util.ToObject<UIWelfareNetVo.GetCardInfoSVo>(json);
                PureSingleton<UIWelfareDatMgr>.instance.GetCardInfo(resultsCard);
                // ReceptionData is called on every card info reply, not only during init.
                GameInitRequest.ReceptionData();
                #endregion
                break;

            case WelfareCmd.GET_CARD_REWARD:
                #region 领取每日卡牌奖励

                var resultGet = Util.ToObject<CommonResult>(json);
                if (resultGet.result != EResultCode.success)
                {
                    NetResultCode.TipResult(resultGet.result);
                    return;
                }
                UIWelfareRequest.GetCardInfo();
                var resultItems = new List<ItemData>();
                if (resultItems.Count > 1)
                {
                    resultItems.Clear();
                }
                // rewardID 1 shows welfare_month_card_once_get diamonds. Any other id shows
                // welfare_superme_card_once_get diamonds, and in both cases the list has a single
                // item.
                if (PureSingleton<UIWelfareDatMgr>.instance.rewardID == 1)
                {
                    resultItems.Add(new ItemData(MoneyType.Diamonds, WorldRule.welfare_month_card_once_get));
                }
                else
                {
                    resultItems.Add(new ItemData(MoneyType.Diamonds, WorldRule.welfare_superme_card_once_get));
                }
                UIGetItemMgr.OpenView(resultItems);
                #endregion
                break;

            case WelfareCmd.ALL_ACTIVITY_STATE:
                #region 福利模块信息获取

                var resultAll = Util.ToObject<UIWelfareNetVo.PushAllActivityStateSVo>(json);
                PureSingleton<UIWelfareDatMgr>.instance.PushAllActivityState(resultAll);
                if (GameInitRequest.isInitRequest)
                {
                    // As with the other info replies, this reports to GameInitRequest only while
                    // init loading is running.
                    GameInitRequest.Reception();
                }
                #endregion

                break;

            case WelfareCmd.GET_NOVICE_INFO:
                #region 获取新手福利

                var novice = Util.ToObject<UIWelfareNetVo.GetNoviceInfoSVo>(json);
                PureSingleton<UIWelfareDatMgr>.instance.GetNoviceInfo(novice);
                GameInitRequest.ReceptionData();

                #endregion

                break;

            case WelfareCmd.GET_NOVICE_REWARD:
                #region 领取新手福利

                var novicePush = Util.ToObject<CommonResult>(json);
                if (novicePush.result != EResultCode.success)
                {
                    NetResultCode.TipResult(novicePush.result);
                    return;
                }

                UIWelfareRequest.GetNoviceInfo();
                PureSingleton<UIGetCardDatMgr>.instance.GetNext();
                // rewardID 1 reads NoviceRewardCfg by the player's creatDays, so creatDays 3 reads
                // id 3. Any other id shows the fixed drop group welfare_novice_reward.
                if (PureSingleton<UIWelfareDatMgr>.instance.rewardID == 1)
                {
                    var novice1 = BaseCfgHelper<NoviceRewardCfgHelper, NoviceRewardCfg>.instance.GetCfg(PlayerData.playerVo.creatDays);
                    if (novice1 == null)
                    {
                        OutLog.Log("NoviceRewardCfg Is Null,This Day is" + PlayerData.playerVo.creatDays);
                        return;
                    }
                    UIGetItemMgr.OpenView(novice1.RewardItem);

                }
                else
                {

                    var cost = BaseCfgHelper<DropOutCfgHelper, DropOutCfg>.instance.GetByGroup(WorldRule.welfare_novice_reward);
                    var cardTemp = new List<ItemData>();
                    var heroTemp = new List<int>();
                    // In each drop entry a nonzero itemId becomes an item with its number;
                    // otherwise a nonzero cardId is listed as a card. An entry with both fields
                    // nonzero counts only as an item, and one with both zero is skipped.
                    for (int i = 0; i < cost.Count; i++)
                    {
                        if (cost[i].itemId != 0)
                        {
                            cardTemp.Add(new ItemData(cost[i].itemId, cost[i].number));
                        }
                        else if (cost[i].cardId != 0)
                        {
                            heroTemp.Add(cost[i].cardId);
                        }
                    }
                    UIGetItemMgr.OpenView(cardTemp, heroTemp);
                }
                #endregion
                break;

            case WelfareCmd.GET_TOP_UP_INFO:
                #region 每日充值累计

                var resultTotal = Util.ToObject<UIWelfareNetVo.GetCumulativeInfoSVo>(json);
                PureSingleton<UIWelfareDatMgr>.instance.GetCumulativeInfo(resultTotal);
                GameInitRequest.ReceptionData();
                #endregion
                break;
            case WelfareCmd.GET_CUMULATIVE_REWARD:
                #region 领取每日累积和累计消费奖励

                var publitc = Util.ToObject<CommonResult>(json);
                if (publitc.result != EResultCode.success)
                {
                    NetResultCode.TipResult(publitc.result);
                    return;
                }
                // The refresh reuses the stored cumulative type, cast to int.
                UIWelfareRequest.GetCumulativeInfo((int)PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.type);
                PureSingleton<UIGetCardDatMgr>.instance.GetNext();
                // Type 1 reads the top-up table; any other type reads the total-cost table, both
                // keyed by rewardID. The items-only view is used when the config lists no cards.
                if (PureSingleton<UIWelfareDatMgr>.instance.type == 1)
                {
                    var topUp = BaseCfgHelper<TopUpCfgHelper, TopUpCfg>.instance.GetCfg(PureSingleton<UIWelfareDatMgr>.instance.rewardID);
                    if (topUp == null)
                    {
                        OutLog.Log("TopUpCfg Is Null,This Day is" + PureSingleton<UIWelfareDatMgr>.instance.rewardID);
                        return;
                    }
                    if (topUp.RewardCard.Count == 0)
                    {
                        UIGetItemMgr.OpenView(topUp.RewardItem);
                    }
                    else
                    {
                        UIGetItemMgr.OpenView(topUp.RewardItem, topUp.RewardCard);
                    }
                }
                else
                {
                    var cost = BaseCfgHelper<TotalCostCfgHelper, TotalCostCfg>.instance.GetCfg(PureSingleton<UIWelfareDatMgr>.instance.rewardID);
                    if (cost == null)
                    {
                        OutLog.Log("TotalCostCfg Is Null,This Day is" + PureSingleton<UIWelfareDatMgr>.instance.rewardID);
                        return;
                    }
                    if (cost.RewardCard.Count == 0)
                    {
                        UIGetItemMgr.OpenView(cost.RewardItem);
                    }
                    else
                    {
                        UIGetItemMgr.OpenView(cost.RewardItem, cost.RewardCard);
                    }
                }
                #endregion
                break;

            case WelfareCmd.GET_FESTIVAL_ONE_INFO:
                #region 活动兑换界面信息

                var resualtFestivalOne = Util.ToObject<UIWelfareNetVo.GetFestivalOneInfoSVo>(json);
                PureSingleton<UIWelfareDatMgr>.instance.GetFestivalOneInfo(resualtFestivalOne);
                GameInitRequest.ReceptionData();
                #endregion
                break;

            case WelfareCmd.GET_FESTIVAL_TWO_INFO:
                #region 节日礼包购买界面信息

                var resualtFestivalTwo = Util.ToObject<UIWelfareNetVo.GetFestivalTwoInfoSVo>(json);
                PureSingleton<UIWelfareDatMgr>.instance.GetFestivalTwoInfo(resualtFestivalTwo);
                #endregion
                break;

            case WelfareCmd.EXCHANGE_FESTIVAL_ONE_REWARD:
                #region 兑换活动奖励

                var exchange = Util.ToObject<CommonResult>(json);
                if (exchange.result != EResultCode.success)
                {
                    NetResultCode.TipResult(exchange.result);
                    return;
                }
                // These messages are posted before the config lookup, so the panel refresh and
                // red-point check happen even when the config is missing.
                MessageCenter.PostMessage(EMessage.Refresh_Festival_One_Get);
                MessageCenter.PostMessage(EMessage.RedPoint_One_Check);
                PureSingleton<UIGetCardDatMgr>.instance.GetNext();
                var dating = BaseCfgHelper<ExchangeRewardCfgHelper, ExchangeRewardCfg>.instance.GetCfg(PureSingleton<UIWelfareDatMgr>.instance.rewardID);
                if (dating == null)
                {
                    OutLog.Log("FestivalOneCfg Is Null,This Day is" + PureSingleton<UIWelfareDatMgr>.instance.rewardID);
                    return;
                }
                UIGetItemMgr.OpenView(dating.RewardItem);
                #endregion
                break;
            case WelfareCmd.BUY_FESTIVAL_TWO_GIFT:
                #region 购买节日礼包

                var buy = Util.ToObject<CommonResult>(json);
                if (buy.result != EResultCode.success)
                {
                    NetResultCode.TipResult(buy.result);
                    return;
                }
                // Festival-two info is re-requested before the reward view opens, and its reply
                // calls neither GameInitRequest method.
                UIWelfareRequest.GetFestivalTwoInfo();
                PureSingleton<UIGetCardDatMgr>.instance.GetNext();

                var festivalTwo = BaseCfgHelper<FestivalTwoCfgHelper, FestivalTwoCfg>.instance.GetCfg(PureSingleton<UIWelfareDatMgr>.instance.rewardID);
                if (festivalTwo == null)
                {
                    OutLog.Log("FestivalTwoCfg Is Null,This Day is" + PureSingleton<UIWelfareDatMgr>.instance.rewardID);
                    return;
                }

                UIGetItemMgr.OpenView(festivalTwo.RewardItem, festivalTwo.RewardCard);
                // The purchase is reported under a label built from the fixed text and the gift
                // id, with count 1 and the config price.
                TDGAUtil.OnPurchase("购买节日礼包" + festivalTwo.id, 1, festivalTwo.price);

                #endregion
                break;
            case WelfareCmd.PUSH_ACTIVITY_END:
                #region 推送活动最新信息

                var push = Util.ToObject<UIWelfareNetVo.PushActivityStateSVo>(json);
                PureSingleton<UIWelfareDatMgr>.instance.PushActivityInfo(push);

                #endregion

                break;

            case WelfareCmd.GET_TOTAL_QIANDAO_REWARD:
                #region 累积签到

                var totalQiandao = Util.ToObject<CommonResult>(json);
                if (totalQiandao.result != EResultCode.success)
                {
                    NetResultCode.TipResult(totalQiandao.result);
                    return;
                }
                // The reward view opens before the refreshed sign info is requested.
                SignNumRewardCfg data = BaseCfgHelper<SignNumRewardCfgHelper, SignNumRewardCfg>.instance.GetCfg(PureSingleton<UIWelfareDatMgr>.instance.ToTaiQianId);
                UIGetItemMgr.OpenView(data.RewardItem);
                UIWelfareRequest.GetSignInfo();

                #endregion
                break;

            default:

                break;
               
        }
    }

}
