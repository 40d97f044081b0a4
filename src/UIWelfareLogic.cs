/// <summary>
/// Connects the welfare panel's buttons and message subscriptions. InitPanel assigns delegates to
/// the panel: claim and buy handlers for the month and supreme cards, three cumulative sign-in
/// chest handlers and a novice reward handler. It also assigns paired AddObserver and
/// RemoveObserver lambdas that subscribe and unsubscribe the same refresh and red-point handlers.
/// Each button handler checks the panel's cached data or the button state first, and only then
/// sends a request or opens payment. Results arrive through UIWelfareReception and the message
/// center, and the red-point setters each toggle one entry of panel.marks.
/// </summary>
public class UIWelfareLogic : UIBaseLogic<UIWelfarePanel>
{
    static UIEventListener.VoidDelegate _onMonthValue;
    static UIEventListener.VoidDelegate _onSuperValue;
    static UIEventListener.VoidDelegate _onInfoValue;

    protected override void InitPanel()
    {
        panel.OnMonth = (_) =>
        {
            // A month-card claim is sent only when the card is bought and its reward is not yet
            // taken. When the reply arrives, the GET_CARD_REWARD case chooses the month or supreme
            // diamond amount by whether UIWelfareDatMgr.rewardID equals 1.
            if (panel.cardVo.isBuyMonth && !panel.cardVo.isGetMonthReward)
            {
                #region 领取月卡奖励

                UIWelfareRequest.GetCardReward(1);

                #endregion
            }
        };
        panel.OnBuyMonth = (_) =>
        {
            if (!panel.cardVo.isBuyMonth)
            {
                #region 购买月卡
              
                // Buying goes through SDK.Pay with the configured product id. This handler changes
                // no local state.
                SDK.Pay(WorldRule.welfare_month_card_id);

                #endregion
            }
        };
        panel.OnSuper = (_) =>
        {
            // A claim is allowed while the claimed level is below the current level. For example,
            // currLevel 3 and currGetLevel 1 sends the request, while equal levels send nothing.
            if (panel.cardVo.isBuySupreme && panel.cardVo.currGetLevel < panel.cardVo.currLevel)
            {
                #region 领取至尊卡奖励
                
                UIWelfareRequest.GetCardReward(2);

                #endregion
            }
        };
        panel.OnBuySuper = (_) =>
        {
            if (!panel.cardVo.isBuySupreme)
            {
                #region 购买至尊卡
                
                SDK.Pay(WorldRule.welfare_superme_card_id);

                #endregion
            }
        };
        panel.OnBoaxiang1 = (_) =>
        {
            // The chest config is found by the configured day count. Its id is then matched
            // against the sign-in entries in signVo to see whether that chest was already taken.
            var cfg = BaseCfgHelper<SignNumRewardCfgHelper, SignNumRewardCfg>.instance.GetByDays(WorldRule.welfare_days_reward1);
            if (cfg == null) return;

            var sign = PureSingleton<UIWelfareDatMgr>.instance.signVo.totalQianDaoInfoVos.Find(a => a.id == cfg.id);
            if (!sign.isGet)
            {
                // The reply is handled in the GET_TOTAL_QIANDAO_REWARD case, which opens the
                // reward view for UIWelfareDatMgr.ToTaiQianId.
                UIWelfareRequest.TotalQianDao(cfg.id);
            }
        };
        panel.OnBoaxiang2 = (_) =>
        {
            // This works like the first chest but uses welfare_days_reward2, with no null check on
            // the config.
            var cfg = BaseCfgHelper<SignNumRewardCfgHelper, SignNumRewardCfg>.instance.GetByDays(WorldRule.welfare_days_reward2);
            var sign = PureSingleton<UIWelfareDatMgr>.instance.signVo.totalQianDaoInfoVos.Find(a => a.id == cfg.id);
            if (!sign.isGet)
            {
                UIWelfareRequest.TotalQianDao(cfg.id);
            }
        };

        panel.OnBaoxiang3 = (_) =>
        {
            // This works like the first chest but uses welfare_days_reward3.
            var cfg = BaseCfgHelper<SignNumRewardCfgHelper, SignNumRewardCfg>.instance.GetByDays(WorldRule.welfare_days_reward3);
            var sign = PureSingleton<UIWelfareDatMgr>.instance.signVo.totalQianDaoInfoVos.Find(a => a.id == cfg.id);
            if (!sign.isGet)
            {
                UIWelfareRequest.TotalQianDao(cfg.id);
            }
        };

        panel.OnNovice = (_) =>
            {
                // The button's enabled flag is the only guard. The reply branches on
                // UIWelfareDatMgr.rewardID in the GET_NOVICE_REWARD case.
                if (panel.NoviceBtn.enabled)
                {
                    UIWelfareRequest.GetNoviceReward(2, 0);
                }
            };

        // AddObserver and RemoveObserver must list the same message and handler pairs, with the
        // same generic payload type. A pair missing from RemoveObserver stays subscribed after the
        // panel closes.
        panel.AddObserver = () =>
            {
                MessageCenter.AddMessage(EMessage.Refresh_Online, panel.RefreshOnlinePanel);
                // The int payload matches the onlineRewardId posted by the GET_ONLINE_REWARD
                // reply.
                MessageCenter.AddMessage<int>(EMessage.Refresh_Online_Item, panel.RefreshOnlineItem);
                MessageCenter.AddMessage(EMessage.Refresh_Sign, panel.RefreshSignPanel);

                MessageCenter.AddMessage(EMessage.Refresh_Card, panel.RefreshCardPanel);

                MessageCenter.AddMessage(EMessage.Refresh_Novice, panel.RefreshNovicePanel);

                MessageCenter.AddMessage(EMessage.Refresh_Cumulative, panel.RefreshTpoUpPanel);

                MessageCenter.AddMessage(EMessage.Refresh_Festival_One, panel.RefreshActiveOne);
                MessageCenter.AddMessage(EMessage.Refresh_Festival_Two, panel.RefreshActiveTwo);

                MessageCenter.AddMessage(EMessage.Refresh_Welfare_Panel, panel.RefreshPanel);

                MessageCenter.AddMessage(EMessage.Refresh_Festival_One_Get, panel.RefreshGetFestivalOne);

                // Red-point messages carry a bool that shows or hides one marker through the
                // setters below.
                MessageCenter.AddMessage<bool>(EMessage.RedPoint_Online, SetOnlienPoint);
                MessageCenter.AddMessage<bool>(EMessage.RedPoint_Sign, SetSignPoint);
                MessageCenter.AddMessage<bool>(EMessage.RedPoint_Card, SetCardPoint);
                MessageCenter.AddMessage<bool>(EMessage.RedPoint_TotalTopup, SetTopupPoint);
                MessageCenter.AddMessage<bool>(EMessage.RedPoint_TotalCost, SetCostPoint);
                MessageCenter.AddMessage<bool>(EMessage.RedPoint_Seven, SetSevenPoint);
                MessageCenter.AddMessage<bool>(EMessage.RedPoint_One, SetFestivalOne);
            };

        // This removes exactly the pairs added in AddObserver, so the two lists must change
        // together.
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Refresh_Online, panel.RefreshOnlinePanel);
            MessageCenter.RemoveMessage<int>(EMessage.Refresh_Online_Item, panel.RefreshOnlineItem);
            MessageCenter.RemoveMessage(EMessage.Refresh_Sign, panel.RefreshSignPanel);

            MessageCenter.RemoveMessage(EMessage.Refresh_Card, panel.RefreshCardPanel);
            MessageCenter.RemoveMessage(EMessage.Refresh_Novice, panel.RefreshNovicePanel);

            MessageCenter.RemoveMessage(EMessage.Refresh_Cumulative, panel.RefreshTpoUpPanel);

            MessageCenter.RemoveMessage(EMessage.Refresh_Festival_One, panel.RefreshActiveOne);
            MessageCenter.RemoveMessage(EMessage.Refresh_Festival_Two, panel.RefreshActiveTwo);

            MessageCenter.RemoveMessage(EMessage.Refresh_Welfare_Panel, panel.RefreshPanel);

            MessageCenter.RemoveMessage(EMessage.Refresh_Festival_One_Get, panel.RefreshGetFestivalOne);

            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Online, SetOnlienPoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Sign, SetSignPoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Card, SetCardPoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_TotalTopup, SetTopupPoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_TotalCost, SetCostPoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Seven, SetSevenPoint);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_One, SetFestivalOne);
        };
    }

    private void SetOnlienPoint(bool state)
    {
        // The marker indexes are: 0 online, 1 sign-in, 2 card, 3 top-up, 4 cost, 5 seven, 6
        // festival one. panel.marks therefore needs at least seven entries.
        panel.marks[0].SetActive(state);
    }

    /// <summary>
    /// 设置小红点点
    /// </summary>
    private void SetSignPoint(bool state)
    {
        panel.marks[1].SetActive(state);
    }

    /// <summary>
    /// 设置小红点点
    /// </summary>
    private void SetCardPoint(bool state)
    {
        panel.marks[2].SetActive(state);
    }

    /// <summary>
    /// 设置小红点点
    /// </summary>
    private void SetTopupPoint(bool state)
    {
        panel.marks[3].SetActive(state);
    }

    /// <summary>
    /// 设置小红点点
    /// </summary>
    private void SetCostPoint(bool state)
    {
        panel.marks[4].SetActive(state);
    }
    /// <summary>
    /// 设置小红点点
    /// </summary>
    private void SetSevenPoint(bool state)
    {
        panel.marks[5].SetActive(state);
    }
    /// <summary>
    /// 设置小红点点
    /// </summary>
    private void SetFestivalOne(bool state)
    {
        panel.marks[6].SetActive(state);
    }

}
