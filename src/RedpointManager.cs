/*
 * Keeps the red-dot flags for the shop, task, monster, mail, welfare and PK marks in a long-lived
 * singleton. Each flag has a private field and a property whose setter stores the value and posts
 * a MessageCenter message, which the UI uses to show or hide its mark. The Check and Inspect
 * methods read the data managers, compute a flag and assign it through that property. PointManager
 * subscribes these methods to inspect messages, so other code asks for a recheck by posting one.
 * Every welfare sub-flag setter also calls CheckWelfare, which recomputes and posts the combined
 * welfare flag.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 红颜管理类，驻留在游戏全周期内
///</summary>

public class RedPointManager : PureSingleton<RedPointManager>
{
    /// <summary>
    /// Backing field of ShopStatus. The other private flags below use the same field-plus-property
    /// pattern and start as false.
    /// </summary>
    private bool shopStatus;
    //请注意这里的数据写在方法里每次进来都会new一个新的变量，所以这些值放在方法里是部分，初始值全是false，非常重要！！！

    private bool dailyTask;// 日常任务红颜
    private bool commonTask;// 常规任务红颜
    private bool task;//任务红颜
    private bool monsterTask;//怪物攻城红颜
    private bool mail;//邮件标记

    //福利相关数据
    private bool? welfarePointStatus;//福利红点
    private bool onlinePointStatus;//在线活动红颜
    private bool signPointStatus;//签到红颜
    private bool cardPointStatus;//放肆任务（投资计划）红颜
    private bool totalTopupPointStatus;//累充红、兑
    private bool totalCostPointStasus;//累消红、兑
    private bool sevenPointStatus;//七日红颜
    private bool festivalOnePointStatus;//瑞福欢颜红颜
    private bool pkLogicPointStatus;//后宫妻妾红颜

    //后期需要再组织红颜的地方需要提前写上bool
    public void PointManager()
    {
        //初始化时设置红颜的监听
        MessageCenter.AddMessage(EMessage.InspectShop, InspectShopBox);
        // Two handlers share InspectTask, so one post refreshes the daily and common task marks
        // through CheckTask and the novice-list mark through InspectMainDaily.
        MessageCenter.AddMessage(EMessage.InspectTask, CheckTask);
        MessageCenter.AddMessage(EMessage.InspectTask, InspectMainDaily);

        MessageCenter.AddMessage(EMessage.InspectMonsterTask, InspecrMainMonster);
        MessageCenter.AddMessage(EMessage.InspectMail, InspectMainMail);
        // Each welfare check has its own message. Private checks can be subscribed because the
        // delegate is created inside the class.
        MessageCenter.AddMessage(EMessage.RedPoint_Online_Check, CheckOnline);
        MessageCenter.AddMessage(EMessage.RedPoint_Sign_Check, CheckSign);
        MessageCenter.AddMessage(EMessage.RedPoint_Card_Check, CheckCard);
        MessageCenter.AddMessage(EMessage.RedPoint_TotalTopup_Check, CheckTotalTopup);
        MessageCenter.AddMessage(EMessage.RedPoint_TotalCost_Check, CheckTotalCost);
        MessageCenter.AddMessage(EMessage.RedPoint_Seven_Check, CheckSeven);
        MessageCenter.AddMessage(EMessage.RedPoint_One_Check, CheckFestivalOne);
        // The PK check listens on Redpoint_Pk_Logic but posts Redpoint_Pk_Logic_Check when it sets
        // its flag.
        MessageCenter.AddMessage(EMessage.Redpoint_Pk_Logic, CheckPkLogic);
    }
    /// <summary>
    /// 监测所有的红点
    /// </summary>
    public void CheckAll()
    {
        // Subscribes the listeners first, then recomputes the novice task, mail and shop marks.
        // Welfare and PK marks are not part of this pass.
        PointManager();//检查初始化
        InspectMainDaily();//再检查所有的key有没有存储状态
        InspectMainMail();
        InspectShopBox();
    }

    public void CheckTask()
    {
        // The daily and common marks are computed independently, and each posts its own message.
        InspectDailyTask(); //日常任务状态 请求有就是有，没有就是没有
        InspectCommonTask();//常规任务状态
    }

    private bool ShopStatus
    {
        get { return shopStatus; }
        set
        {
            shopStatus = value;
            // Every assignment posts both messages, even when the value has not changed.
            MessageCenter.PostMessage(EMessage.BoxShopMarkChange, value); //商店宝箱红标记
            MessageCenter.PostMessage(EMessage.MainShopMackChange, value); //主页面商店入口红标记
        }
    }
    public void InspectShopBox()
    {
        long nextTime = PlayerData.playerVo.nextFreeOpenTime - TimerManager.serviceTime;//开启宝箱倒计时
        // Example: a free-open time of 1000 against a server time of 1200 gives -200, so the mark
        // shows. A positive remainder means the free box is still counting down.
        ShopStatus = nextTime <= 0;//主界面没来的时候是0
    }
    private bool DailyTask
    {
        get { return dailyTask; }
        set
        {
            dailyTask = value;
            MessageCenter.PostMessage(EMessage.DailyTaskMarkChange, value); //对应的标签里的变量通知
        }
    }
    public void InspectDailyTask()
    {
        // A null list logs and returns without touching the flag, so the previous mark stays.
        if (PureSingleton<UITaskDataMgr>.instance.DailyTasks == null) { OutLog.Log("UITaskDataMgr.instance.DailyTasks Is Null"); return; }
        // Stops at the first finished task. Every unfinished task before it assigns false and
        // posts a message, so the states unfinished, unfinished, finished post false, false, true.
        // An empty list assigns nothing and keeps the old value.
        for (int i = 0, imax = PureSingleton<UITaskDataMgr>.instance.DailyTasks.Count; i < imax; i++)
        {
            if (PureSingleton<UITaskDataMgr>.instance.DailyTasks[i].state == UITaskNetVo.TaskState.Finsh_Task) //所有任务的状态都是0,默认为0，如果有任意任务的状态为2，就显示红颜
            {
                DailyTask = true;
                break;
            }
            else
            {
                DailyTask = false;
            }
        }
    }
    private bool CommonTask
    {
        get { return commonTask; }
        set
        {
            commonTask = value;
            MessageCenter.PostMessage(EMessage.CommonTaskMarkChange, value); //从服务器拿到的数据通知
        }
    }

    /// <summary>
    /// 常规任务
    /// </summary>
    public void InspectCommonTask()
    {
        // Same scan as the daily list, but there is no null check on CommonTasks before reading
        // Count.
        for (int i = 0, imax = PureSingleton<UITaskDataMgr>.instance.CommonTasks.Count; i < imax; i++)
        {
            if (PureSingleton<UITaskDataMgr>.instance.CommonTasks[i].state == UITaskNetVo.TaskState.Finsh_Task)
            {
                CommonTask = true;
                break;
            }
            else
            {
                CommonTask = false;
            }
        }
    }

    private bool Task
    {
        get { return task; }
        set
        {
            task = value;
            MessageCenter.PostMessage(EMessage.MainDailyTaskChange, value);
        }
    }

    /// <summary>
    /// 首页的日常任务
    /// </summary>
    public void InspectMainDaily()
    {
        // Scans the novice task list, not DailyTasks, and posts MainDailyTaskChange. An empty list
        // leaves the flag unchanged.
        for (int i = 0, imax = PureSingleton<UITaskDataMgr>.instance.taskList.noviceTasks.Count; i < imax; i++)
        {
            if (PureSingleton<UITaskDataMgr>.instance.taskList.noviceTasks[i].state == UITaskNetVo.TaskState.Finsh_Task)
            {
                Task = true;
                break;
            }
            else
            {
                Task = false;
            }
        }
    }


    private bool MonsterTask
    {
        get { return monsterTask; }
        set
        {
            monsterTask = value;
            MessageCenter.PostMessage(EMessage.MainMonsterMarkChange, value);//标记
        }
    }
    public void InspecrMainMonster()
    {
        // Any pending battle task shows the siege mark, and an empty list clears it.
        MonsterTask = PureSingleton<UITaskDataMgr>.instance.battleTask.Count > 0; //不为0，有红点
    }


    private bool Mail
    {
        get { return mail; }
        set
        {
            mail = value;
            MessageCenter.PostMessage(EMessage.MainMailMarkChange, value); //发送邮件有变化的消息
        }
    }

    /// <summary>
    /// 首页的邮箱按钮是否有红标
    /// </summary>
    public void InspectMainMail()
    {
        // Collects the unread mails. FindAll returns an empty list rather than null when none
        // match.
        List<EmailInfoVo> tempMailList = PureSingleton<UIEmailDataMgr>.instance.mailList.FindAll(a => a.isRead == false);
        if (tempMailList != null && tempMailList.Count != 0)
        {
            // Reached only when at least one mail is unread, so the mail list is non-empty and the
            // flag becomes true.
            Mail = PureSingleton<UIEmailDataMgr>.instance.mailList.Count > 0; //如果是未读邮件就显示红点，否则不显示红点
        }
        else
        {
            Mail = false;
        }
    }

    /// <summary>
    /// 检查福利
    /// </summary>
    public void CheckWelfareAll()
    {
        // Each check assigns its own flag, and every assignment reposts the combined welfare flag
        // through CheckWelfare.
        CheckOnline();
        CheckSign();
        CheckCard();
        CheckTotalTopup();
        CheckTotalCost();
        // The seven-day check runs only for accounts created seven or fewer days ago. After that,
        // SevenPointStatus keeps its last value.
        if (PlayerData.playerVo.creatDays <= 7)
            CheckSeven();
        CheckFestivalOne();
    }

    /// <summary>
    /// Null means the combined flag has not been computed yet. The first welfare sub-flag
    /// assignment gives it a value.
    /// </summary>
    public bool? WelfarePointStatus
    {
        get { return welfarePointStatus; }
        set 
        { 
            welfarePointStatus = value; 
            MessageCenter.PostMessage(EMessage.RedPoint_Welfare, value); 
        }
    }
    private void CheckWelfare()
    {
        //如果空（未检查）
        if (WelfarePointStatus == null)
        {
            // The combined welfare mark is on when any of the seven welfare sub-flags is on.
            // PkLogicPointStatus is not included.
            WelfarePointStatus = OnlinePointStatus || SignPointStatus || CardPointStatus || TotalTopupPointStatus || TotalCostPointStatus || SevenPointStatus || FestivalOnePointStatus;
        }
        else
        {
            bool state = OnlinePointStatus || SignPointStatus || CardPointStatus || TotalTopupPointStatus | TotalCostPointStatus || SevenPointStatus || FestivalOnePointStatus;
            WelfarePointStatus = state;
        }
    }

    public bool OnlinePointStatus
    {
        get { return onlinePointStatus; }
        set 
        { 
            onlinePointStatus = value; 
            MessageCenter.PostMessage(EMessage.RedPoint_Online, value); 
            // Every welfare sub-flag setter ends by recomputing and posting the combined flag.
            CheckWelfare(); 
        }
    }
    public void CheckOnline()
    {
        // Stops at the first reward whose required online time has passed and that is still
        // unclaimed. Each reward before it assigns false.
        for (int i = 0; i < PureSingleton<UIWelfareDatMgr>.instance.onlineVo.Count; i++)
        {
            //取出对应的策划传的数据
            CumulativeOnlineCfg mOnlineCfg = BaseCfgHelper<CumulativeOnlineCfgHelper, CumulativeOnlineCfg>.instance.GetCfg(PureSingleton<UIWelfareDatMgr>.instance.onlineVo[i].rewardId);
            // A missing config logs and stops the scan, keeping whatever the earlier rewards
            // assigned.
            if (mOnlineCfg == null)
            {
                OutLog.Log("CumulativeOnlineCfg Is Null,The ID is" + PureSingleton<UIWelfareDatMgr>.instance.onlineVo[i].rewardId);
                break;
            }
            //如果是领取在线赛季没有领取
            if (PureSingleton<UIWelfareDatMgr>.instance.time > mOnlineCfg.onLineTime && !PureSingleton<UIWelfareDatMgr>.instance.onlineVo[i].isGet)
            {
                // Example: an accumulated time of 3600 against an onLineTime of 1800, with isGet
                // false, shows the mark. The comparison is strict, so 1800 against 1800 does not.
                OnlinePointStatus = true;
                break;
            }
            else
            {
                OnlinePointStatus = false;
            }
        }
    }

    public bool SignPointStatus
    {
        get { return signPointStatus; }
        set 
        { 
            signPointStatus = value; 
            MessageCenter.PostMessage(EMessage.RedPoint_Sign, value); 
            CheckWelfare(); 
        }
    }
    private void CheckSign()
    {
        //系统当前时间
        DateTime thisDate = TimerUtils.GetServerTime();
        // The sign entry is matched by the day of the month taken from server time.
        UIWelfareNetVo.SignInfoVo mSignVo = PureSingleton<UIWelfareDatMgr>.instance.signVo.signList.Find(a => a.days == thisDate.Day);//判断是否签到
        if (mSignVo == null)
        {
            // Without an entry for today, the flag is left unchanged.
            OutLog.Log("SignInfoVo Is Null,The Day Is" + thisDate.Day);
            return;
        }
        // Example: unsigned on day 15 at 03:00 gives false, and at 05:00 gives true. A signed day
        // always gives false.
        SignPointStatus = (!mSignVo.isSign && thisDate.Hour >= 4);//如果没有签到 并且大于4点则显示红标
    }

    public bool CardPointStatus
    {
        get { return cardPointStatus; }
        set 
        { 
            cardPointStatus = value; 
            MessageCenter.PostMessage(EMessage.RedPoint_Card, value); 
            CheckWelfare(); 
        }
    }
    /// <summary>
    /// The mark shows for an unclaimed monthly reward while the monthly card is bought, or for a
    /// claimed level below the current one while the supreme card is bought.
    /// </summary>
    private void CheckCard()
    {
        //如果购买了至尊或者月卡
        if (PureSingleton<UIWelfareDatMgr>.instance.cardVo.isBuyMonth || PureSingleton<UIWelfareDatMgr>.instance.cardVo.isBuySupreme)
        {
            //买个月卡或者购买至尊
            if ((!PureSingleton<UIWelfareDatMgr>.instance.cardVo.isGetMonthReward && PureSingleton<UIWelfareDatMgr>.instance.cardVo.isBuyMonth) || (PureSingleton<UIWelfareDatMgr>.instance.cardVo.currGetLevel < PureSingleton<UIWelfareDatMgr>.instance.cardVo.currLevel && PureSingleton<UIWelfareDatMgr>.instance.cardVo.isBuySupreme))
            {
                // Example: with the supreme card bought, currGetLevel 3 and currLevel 5 show the
                // mark even if the monthly reward was already claimed.
                CardPointStatus = true;
            }
            else
            {
                CardPointStatus = false;
            }
        }
        else
        {
            // When neither card is bought, the mark is cleared.
            CardPointStatus = false;
        }
    }

    public bool TotalTopupPointStatus
    {
        get { return totalTopupPointStatus; }
        set 
        { 
            totalTopupPointStatus = value; 
            MessageCenter.PostMessage(EMessage.RedPoint_TotalTopup, value); 
            CheckWelfare(); 
        }
    }
    private void CheckTotalTopup()
    {
        // An entry qualifies only while the cumulative type is TopUp and its threshold number is
        // strictly below currNum. For example, number 100 with currNum 100 does not qualify, while
        // 101 does.
        for (int i = 0; i < PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.infoVo.Count; i++)
        {
            TopUpCfg mTopUpCfg = BaseCfgHelper<TopUpCfgHelper, TopUpCfg>.instance.GetCfg(PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.infoVo[i].id);
            // Here a missing config simply counts as not claimable and the scan goes on.
            if (!PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.infoVo[i].isGet && 
                mTopUpCfg != null && mTopUpCfg.number < PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.currNum && 
                PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.type == CumulativeType.TopUp)
            {
                TotalTopupPointStatus = true;
                break;
            }
            else
            {
                TotalTopupPointStatus = false;
            }
        }
    }


    public bool TotalCostPointStatus
    {
        get { return totalCostPointStasus; }
        set 
        { 
            totalCostPointStasus = value;
            MessageCenter.PostMessage(EMessage.RedPoint_TotalCost, value);
            CheckWelfare(); 
        }
    }
    private void CheckTotalCost()
    {
        // A null entry list returns early and leaves the flag unchanged.
        if (PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.infoVo == null)
        {
            return;
        }
        for (int i = 0; i < PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.infoVo.Count; i++)
        {
            TotalCostCfg mTotalCostCfg = BaseCfgHelper<TotalCostCfgHelper,TotalCostCfg>.instance.GetCfg(
                PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.infoVo[i].id);
            if (mTotalCostCfg == null)
            {
                OutLog.Log("RedPointManager_304,TotalCostCfg Is Null,The Id" + 
                    PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.infoVo[i].id);
                // Unlike the top-up scan, a missing config logs and stops, keeping whatever the
                // earlier entries assigned.
                break;
            }
            // Same strict threshold test as top-up, but the cumulative type is not checked.
            if (!PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.infoVo[i].isGet && 
                mTotalCostCfg.number < PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.currNum)
            {
                TotalCostPointStatus = true;
                break;
            }
            else
            {
                TotalCostPointStatus = false;
            }
        }
    }

    public bool SevenPointStatus
    {
        get { return sevenPointStatus; }
        set 
        { 
            sevenPointStatus = value; 
            MessageCenter.PostMessage(EMessage.RedPoint_Seven, value);    
            CheckWelfare(); 
        }
    }
    private void CheckSeven()
    {
        // Today's novice entry is matched by the account's creation-day count, not the calendar
        // day. The mark shows if that day is unsigned, or if signNum is 7 or more and
        // isGetContinuity is false. Example: signed today with signNum 7 still shows the mark,
        // while signNum 6 does not.
        UIWelfareNetVo.SignInfoVo mSignVo = PureSingleton<UIWelfareDatMgr>.instance.noviceVo.NoviceList.Find(
            a => a.days == PlayerData.playerVo.creatDays);//判断是否签到
        if (mSignVo == null)
        {
            // No entry for that day leaves the flag unchanged.
            return;
        }
        //如果今日未签 并小于7天 或者 （已签到，但没有拿过7日奖励）
        SevenPointStatus = !mSignVo.isSign ||
            (PureSingleton<UIWelfareDatMgr>.instance.noviceVo.signNum >= 7 && !PureSingleton<UIWelfareDatMgr>.instance.noviceVo.isGetContinuity);
    }

    public bool FestivalOnePointStatus
    {
        get { return festivalOnePointStatus; }
        set 
        { 
            festivalOnePointStatus = value; 
            MessageCenter.PostMessage(EMessage.RedPoint_One, value); 
            CheckWelfare(); 
        }
    }
    private void CheckFestivalOne()
    {
        // Starts as false, so an empty exchange list clears the mark.
        bool state = false;
        for (int i = 0; i < PureSingleton<UIWelfareDatMgr>.instance.oneVo.exchangeList.Count; i++)
        {
            ExchangeRewardCfg mRewardCfg = BaseCfgHelper<ExchangeRewardCfgHelper, ExchangeRewardCfg>.instance.
                GetCfg(PureSingleton<UIWelfareDatMgr>.instance.oneVo.exchangeList[i]);
            if (mRewardCfg == null)
            {
                OutLog.Log("ExchangeRewardCfg  Id Is Null,"+PureSingleton<UIWelfareDatMgr>.instance.oneVo.exchangeList[i]);
                // A missing config logs and returns without assigning the flag.
                return;
            }
            state = CheckOneOpen(mRewardCfg);
            // Any exchange the bag can afford shows the mark.
            if (state) break;
        }
        FestivalOnePointStatus = state;
    }
    private bool CheckOneOpen(ExchangeRewardCfg cfg)
    {
        // Every required item must be held in at least its needed count: needing 5 and holding 4
        // fails. An empty requirement list counts as affordable.
        for (int i = 0; i < cfg.NeedGoods.Count; i++)
        {
            //一个不满足就不能兑换
            if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(cfg.NeedGoods[i].item) < cfg.NeedGoods[i].num)
            {
                return false;
            }
        }
        return true;
    }

    //这里后面加的都是战斗的
    public bool PkLogicPointStatus
    {
        get { return pkLogicPointStatus; }
        set 
        { 
            pkLogicPointStatus = value;
            // This setter does not call CheckWelfare, so the PK mark stays outside the welfare
            // aggregate.
            MessageCenter.PostMessage(EMessage.Redpoint_Pk_Logic_Check, value);
        }
    }
    public void CheckPkLogic()
    {
        // On when any PK record is unread.
        PkLogicPointStatus = PureSingleton<battle.PKBattleDataMgr>.instance.recordsData.records.Find(a => a.IsRead == false)!=null;
    }
}
