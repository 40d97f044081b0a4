/*
 * Sends gameplay analytics events to TalkingData, each built from a small dictionary of string
 * keys and values. GetDic hands out one shared static dictionary after clearing it, so every event
 * method starts from an empty dictionary. Because that object is reused, a dictionary passed to an
 * earlier event call is emptied by the next GetDic call. Most event methods wrap their work in
 * try/catch and log any exception through OutLog, so an analytics failure is not passed back to
 * the caller.
 */
using System;
using System.Collections.Generic;


public class TDGAUtil
{
    /// <summary>
    /// Single instance shared by every caller; it is not thread-local and has no locking.
    /// </summary>
    static private Dictionary<string, object> dic = new Dictionary<string, object>();
    static public Dictionary<string, object> GetDic()
    {
        dic.Clear();
        return dic;
    }

    /// <summary>
    /// Buckets a level into a ten-wide range using integer division, e.g. 37 gives "30~40" and 40
    /// gives "40~50".
    /// </summary>
    static public string GetSection(int level)
    {
        return string.Format("{0}~{1}", level / 10 * 10, (level / 10 + 1) * 10);
    }

    #region 调用统计方法


    /// <summary>
    /// The overload is picked by the argument's type; the event carries only the player's level
    /// bucket.
    /// </summary>
    static public void OnRecordTalkingData(UILoginBindQuestionSVo vo1) 
    {
        try
        {
            Dictionary<string, object> dic = GetDic();
            dic.Add("等级", GetSection(PlayerData.playerVo.level));
            TalkingDataGA.OnEvent("绑定密保", dic);
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
        }
    }
    
    static public void OnRecordTalkingData(UILoginBindAccountSVo vo2) 
    {
        try
        {
            Dictionary<string, object> dic = GetDic();
            dic.Add("等级", GetSection(PlayerData.playerVo.level));
            TalkingDataGA.OnEvent("绑定帐号", dic);
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
        }
    }
    
    /// <summary>
    /// Purchases are not wrapped in try/catch, so exceptions reach the caller; e.g. item "Sword" is
    /// recorded as "Sword(Android)".
    /// </summary>
    static public void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
		TDGAItem.OnPurchase (item + GetPlatformName(), itemNumber, priceInVirtualCurrency);
    }

    static public string GetPlatformName()
    {
        return "(Android)";
    }

    static public void OnWorldBoss()
    {
        try
        {
            Dictionary<string, object> dic = GetDic();
            // The raw level is recorded here, not the GetSection bucket used by the binding
            // events.
            dic.Add("等级", PlayerData.playerVo.level);
            TalkingDataGA.OnEvent("世界Boss", dic);
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
        }
    }

    static public void OnRecordTalkingData(battle.PKBattleNetVo.PushBattleResult endVo) 
    {
        try
        {
            Dictionary<string, object> dic = GetDic();
            // The key, not only the value, differs by outcome, so wins and losses land under
            // separate parameters of one event.
            if (endVo.isWin)
                dic.Add("胜利", "等级-" + PlayerData.playerVo.level);
            else
                dic.Add("失败", "等级-" + PlayerData.playerVo.level);
            TalkingDataGA.OnEvent("竞技场对战", dic);
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
        }
    }
    
    static public void OnRecordTalkingData(UIMainCityNetVo.BuyMapCVo mapVo) 
    {
        try
        {
            Dictionary<string, object> dic = GetDic();
            // The config is looked up by map id, and its Name is what gets recorded.
            CityMapCfg cfg = CityMapCfgHelper.instance.GetCfg(mapVo.mapId);
            dic.Add("购买地图", "名字-" + cfg.Name);
            TalkingDataGA.OnEvent("购买地图", dic);
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
        }
    }
    
    /// <summary>
    /// The honor parameter is recorded as the amount for all three currencies; any other MoneyType
    /// records nothing.
    /// </summary>
    static public void OnRecordTalkingData(int honor, string path, MoneyType type) 
    {
        if (type == MoneyType.Honor)
        {
            try
            {
                Dictionary<string, object> dic = GetDic();
                dic.Add("荣耀使用", (path + "-" + honor));
                TalkingDataGA.OnEvent("荣耀使用", dic);
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }
        if (type == MoneyType.Diamonds)
        {
            try
            {
                Dictionary<string, object> dic = GetDic();
                dic.Add("消耗钻石", (path + "-" + honor));
                TalkingDataGA.OnEvent("消耗钻石", dic);
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }
        if (type == MoneyType.Gold)
        {
            try
            {
                Dictionary<string, object> dic = GetDic();
                dic.Add("消耗金币", (path + "-" + honor));
                TalkingDataGA.OnEvent("消耗金币", dic);
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }

    }

    static public void OnRecordTalkingData(int cost, string path) 
    {
        try
        {
            // Records the same shape as the Diamonds branch above, but under a different event
            // name.
            Dictionary<string, object> dic = GetDic();
            dic.Add("钻石使用", path + "-" + cost);
            TalkingDataGA.OnEvent("钻石使用", dic);
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
        }
    }
    #endregion

}
