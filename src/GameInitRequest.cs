/*
 * Runs the loading sequence that follows account login. AccountSuccess clears the UI and shows the
 * loading view, and LoadMain switches to the player's city and calls InitRequest, which sends the
 * first batch of requests. Each Reception call moves the bar toward 80%. When the count reaches
 * requestNum, the LoadPrefab coroutine preloads card models for the rest of the bar, and then
 * Finish hides loading and sends a second batch. That batch is counted by ReceptionData against
 * dataNum, and Finish also schedules a refresh of the mission lists at the next 04:00 server time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using battle;
using UIFramework;

/// <summary>
/// 游戏初始化执行
/// </summary>
public class GameInitRequest
{
    /// <summary>
    /// 请求数量
    /// </summary>
    static int requestNum = 10;

    /// <summary>
    /// 响应数量
    /// </summary>
    static int receptionNum = 0;

    /// <summary>
    /// Equals the eleven requests Finish sends; when receptionDataNum reaches it, the waiting
    /// indicator is hidden and isGettingData is cleared.
    /// </summary>
    internal static int dataNum = 11;

    internal static int receptionDataNum = 0;

    /// <summary>
    /// 是否正在获取网络数据
    /// </summary>
    public static bool isGettingData
    {
        get;
        set;
    }

    /// <summary>
    /// 是否正在进行初始化请求
    /// </summary>
    public static bool isInitRequest
    {
        get;
        private set;
    }

    public static void AccountSuccess()
    {
        UIFramework.UIManager.Instance.DestoryAllPanel(true);
        Resources.UnloadUnusedAssets();
        GC.Collect();//内存回收
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Loading);
        isInitRequest = true;
        // Building info is requested one frame later through the timer manager, not within this
        // call.
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, UIMainCityRequest.GetBuildingInfo);
    }

    public static void LoadMain()
    {
        PureSingleton<UIMainCityUtil>.instance.SwitchCity(PureSingleton<UIMainCityDataMgr>.instance.buildingData.mapId);

        HBattleActorUtil.InitPrefab();

        InitRequest();
    }

    /// <summary>
    /// 初始化请求
    /// </summary>
    public static void InitRequest()
    {
        receptionNum = 0;
        // Reception increments before comparing, so a target of zero could never be matched;
        // preloading therefore starts straight away.
        if (requestNum == 0)
        {
            Engine.Instance.StartCoroutine(LoadPrefab());
        }

        UIBagRequest.RequestGoodsList();
        UICardRequest.GetCard();
        UITaskRequest.GetDailyMissionList();
        UITaskRequest.GetFightMission();
        UITaskRequest.GetCaveMission();
        UIFirstTopupRequest.FirstChargeStatusSVo();
        UIWorldBossRequest.GetBossnfo();
        UIWelfareRequest.GetAllActiveState();
        UIWelfareRequest.GetOnlineInfo();
        UIWelfareRequest.GetSignInfo();
        UIAccountRequest.SetLanguage(SettingData.setting.langulage);

        UIRoleRequest.Ping();

        

    }

    /// <summary>
    /// 请求响应
    /// </summary>
    public static void Reception()
    {
        receptionNum++;
        ChangeLoading(receptionNum);
        // The equality check starts the coroutine once, at the exact count; later calls past it do
        // not restart it.
        if (receptionNum == requestNum)
        {
            Engine.Instance.StartCoroutine(LoadPrefab());
        }
    }

    /// <summary>
    /// 数据响应
    /// </summary>
    public static void ReceptionData()
    {
        receptionDataNum++;
        if (receptionDataNum == dataNum)
        {
            UIWaiting.Hide();
            isGettingData = false;
        }
    }

    static void ChangeLoading(int value)
    {
        // Responses fill the first 80% of the bar: 5 of 10 gives 0.5 * 0.8 = 0.4, shown as
        // "loading 40.00%".
        float temp = value / (float)requestNum;
        MessageCenter.PostMessage(EMessage.Loading_Set_Value, temp * 0.8f, string.Format("loading {0:F}%", temp * 80));
    }

    static void ChangeLoadingTrueValue(float value)
    {
        MessageCenter.PostMessage(EMessage.Loading_Set_Value, value, string.Format("loading {0:F}%", value * 100));
    }

    /// <summary>
    /// 预加载
    /// </summary>
    static IEnumerator LoadPrefab()
    {
        // Preloads at most shootWildNum cards, taken from the front of AllCardList.
        int count = Mathf.Min(PureSingleton<UIMainCityDataMgr>.instance.buildingData.MyPalace.shootWildNum, PureSingleton<UICardDataMgr>.instance.AllCardList.Count);
        for (int i = 0; i < count; i++)
        {
            // Fills the remaining 20% at one card per frame: with count 4 the bar reads 0.8, 0.85,
            // 0.9 and 0.95 before the final 1; with count 0 the loop is skipped and the bar jumps
            // to 1.
            ChangeLoadingTrueValue(0.8f + (0.2f * i / count));
            HBattleResCache.LoadCard(PureSingleton<UICardDataMgr>.instance.AllCardList[i].CareerCfg.model);
            yield return null;
        }

        ChangeLoadingTrueValue(1);
        // One more frame passes at 100% before Finish runs.
        yield return null;
        Finish();
    }

    /// <summary>
    /// 全部请求完成
    /// </summary>
    static void Finish()
    {
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Loading);
        isInitRequest = false;
        isGettingData = true;
        // Reset before the batch below goes out, so ReceptionData counts only those responses.
        receptionDataNum = 0;
        UIWaiting.Hide();
        UIWaiting.Show();
        PureSingleton<UIMainCityDataMgr>.instance.isGameing = true;

        UIEmailRequest.GetEmailList();
        UIFirstTopupRequest.GetActiivityInfo();
        UIWelfareRequest.GetCardInfo();
        UIWelfareRequest.GetCumulativeInfo(1);
        UIWelfareRequest.GetCumulativeInfo(2);
        UIWelfareRequest.GetNoviceInfo();
        UIWelfareRequest.GetFestivalOneInfo();
        PKBattleRequest.GetBattleRecords();
        UIAshramRequest.GetAshramInfo();
        UIWorkShiopRequest.GetWorkshopInfo();
        UIHireCorpsRequest.GetMercenaryInfo();

        PureSingleton<UIMainCityUtil>.instance.CreateMyCityView();
        UIRoleRequest.EnterMainScene();
        var dtNow = TimerUtils.GetServerTime();
        DateTime dt;
        // The next refresh is today at 04:00 if the hour is still before 4, otherwise tomorrow at
        // 04:00. At 23:30 the wait is 4.5 hours, or 16,200,000 ms; at 02:00 it is 2 hours.
        if (dtNow.Hour < 4)
        {
            var dt1 = dtNow;
            dt = new DateTime(dt1.Year, dt1.Month, dt1.Day, 4, 0, 0);
        }
        else
        {
            var dt1 = dtNow.AddDays(1);
            dt = new DateTime(dt1.Year, dt1.Month, dt1.Day, 4, 0, 0);
        }
        int time = (int)((dt - dtNow).TotalSeconds * 1000);
        // Any pending refresh is removed first, so repeated Finish calls leave a single timer.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(GetData);
        TimerBaseManager<TimerManager>.instance.DoOnce(time, GetData);

    }

    /// <summary>
    /// Refetches the three mission lists after the daily reset; it is scheduled once per Finish and
    /// does not repeat.
    /// </summary>
    static void GetData()
    {
        UITaskRequest.GetDailyMissionList();
        UITaskRequest.GetFightMission();
        UITaskRequest.GetCaveMission();
    }

    public static void SkipWeltanschauung()
    {
        // Removes any timer registration of itself, so it does not run again after a manual skip.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SkipWeltanschauung);
        WeltanschauungLogic.Destroy();
        UIRoleRequest.EnterMainScene();
    }
}
