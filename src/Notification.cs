/*------------------------
*    本地推送
*-----------------------
*/


using System;
using UnityEngine;

/// <summary>
/// Schedules local notifications through a cached Android Java object. Each On… helper turns a game
/// event into a title, text and fire time, and passes them to SendNotification.
/// </summary>
public class Notification : MonoBehaviour
{
    /// <summary>
    /// The Java object is created on first use. If construction throws, false is returned and the
    /// field stays null, so the next call tries again.
    /// </summary>
    internal static bool InitNotificator()
    {
		if (m_ANObj == null)
        {
            try
            {
                m_ANObj = new AndroidJavaObject("com.altezo.yzzj.Push");
            }
            catch
            {
                return false;
            }
        }

        if (m_ANObj == null)
            return false;
        return true;
		
    }
    public static void NotificationMessage(string message, int hour, bool isRepeatDay = false)
    {   

    }



    public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay = false)
    {  
    }

    public static void CleanNotification()
    {
    }

   





    /// <summary>
    /// Shared by every method here; CallStatic on it invokes static Java methods of its class.
    /// </summary>
    internal static AndroidJavaObject m_ANObj = null;

    public static void CleanAndroid()
    {

        if (InitNotificator())
        {
            m_ANObj.CallStatic("ClearNotification");
        }
    }


    
    public static void Clear()
    {
        CleanAndroid();
    }


    /// <summary>
    /// A time at or before the device's DateTime.Now is dropped. The delay passed on is (time -
    /// TimerManager.serviceTime) / 1000 cast to int, so a time 90 000 past serviceTime gives 90.
    /// </summary>
    public static  void SendNotification(string title,string content,long time)
    {
        Debug.Log("调用SendNotification"+TimerUtils.ToDateTime(time));
        if(TimerUtils.ToDateTime(time) <= DateTime.Now)
        {
            return ;
        }

        if (InitNotificator())
        {
            m_ANObj.CallStatic("ShowNotification", Application.productName,title, content, (int)((time - TimerManager.serviceTime) / 1000), false);
        }
    }

    /// <summary>
    /// Sends a fixed test notification with a delay argument of 20.
    /// </summary>
    public static void SendNotification()
    {
        if (InitNotificator())
        {
            m_ANObj.CallStatic("ShowNotification",Application.productName
                , "测试用", "成功推送", 20, false);
        }
    }

    internal static void OnBiuldFinish(BuildingType type,long finishTime)
    {
        // Building types not listed here leave strMode empty, and the notification is still sent
        // with empty text.
        string strMode = string.Empty;
        switch (type)
        {
            case BuildingType.WareHouser:
                strMode = Language.text("Upgrade completed_WareHouse");
                break;
            case BuildingType.Ashram:
                strMode = Language.text("Upgrade completed_Ashram");
                break;
            case BuildingType.WorkShop:
                strMode = Language.text("Upgrade completed_WorkShop");
                break;
            case BuildingType.Palace:
                strMode = Language.text("Upgrade completed_Palace");
                break;
            case BuildingType.Hoste:
                strMode = Language.text("Upgrade completed_Hostel");
                break;
        }

        SendNotification(Language.text("UI_Reminder"),strMode, finishTime);
        Debug.Log("是否调用_Notification.OnBiuldFinish"+TimerUtils.ToDateTime(finishTime));
    }

    internal static void OnWorldBossOpen()
    {
        DateTime nowTime = TimerUtils.GetServerTime();
        int startTime;
        // Picks the next world boss start. Before the first hour or after the second, the first
        // hour is used; otherwise the second hour today. With hours 12 and 20: 9:00 gives 12:00
        // today, 15:00 gives 20:00 today, and 22:00 gives 12:00 tomorrow.
        if (nowTime.Hour < WorldRule.world_boss_start_time1 ||nowTime.Hour >WorldRule.world_boss_start_time2)
        {
            startTime = WorldRule.world_boss_start_time1;
        }
        else
        {
            startTime = WorldRule.world_boss_start_time2;
        }

        DateTime newTime = new DateTime(nowTime.Year,nowTime.Month,nowTime.Day,startTime,0,0);
        if (nowTime.Hour > WorldRule.world_boss_start_time2)
            newTime = newTime.AddDays(1);
        SendNotification(Language.text("UI_Reminder"), Language.text("UI_WorldBoss_Open"), TimerUtils.ToLongTime(newTime));
    }

    /// <summary>
    /// 距离上次登录超过2天还未登录（未登录2天提示）
    /// </summary>
    internal static void OnNotLoginGame()
    {
        DateTime nowTime = TimerUtils.GetServerTime();
        // The reminder fires not_login_game_days days after the current server time, and the same
        // day count fills the localized text.
        nowTime = nowTime.AddDays(WorldRule.not_login_game_days);
        SendNotification(Language.text("UI_Reminder"), Language.text("UI_NotLoginGame", WorldRule.not_login_game_days), TimerUtils.ToLongTime(nowTime));
    }

    /// <summary>
    ///  再玩半小时黄金库存满， 没有人收取黄金( 黄金满8小时提示)
    /// </summary>
    internal static void OnGoldMaxTips(int differ)
    {
        WorkShopCfg cfg = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.WorkShop]);
        // Minutes until full are differ / goldOutput rounded up. For example, 250 over an output
        // of 100 gives 3, so it fires 180 000 after serviceTime. timer * 60 * 1000 is computed as
        // int, so the result holds only up to 35 791 minutes.
        int timer = Mathf.CeilToInt((float)differ/((float)cfg.goldOutput));
        SendNotification(Language.text("UI_Reminder"), Language.text("UI_WorkShop_Full_Tips"), TimerManager.serviceTime + timer * 60 * 1000);
    }

    /// <summary>
    /// 仓库顶满 再玩半小时仓库满(经验满10小时提示)
    /// </summary>
    internal static void OnExpMaxTips(int differ)
    {
        AshramCfg cfg = BaseCfgHelper<AshramCfgHelper,AshramCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Ashram]);
        // Same rounding, using expOutput from the Ashram config for the current Ashram level.
        int timer = Mathf.CeilToInt((float)differ/((float)cfg.expOutput));
        SendNotification(Language.text("UI_Reminder"), Language.text("UI_Ashram_Full_Tips"), TimerManager.serviceTime + timer * 60 * 1000);
    }
}
