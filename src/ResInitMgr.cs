using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源更新: asks the master server for the resource address (GetOSSUrl) and for the version list
/// (GetVersions), and records the list in the settings. Assets load from Resources/, so a changed
/// file has nothing to download.
/// </summary>
public static class ResInitMgr
{
    /// <summary>
    /// 资源地址
    /// </summary>
    public static string ossUrl = string.Empty;
    private static bool isFinish = false;

    public static void init()
    {
        ossUrl = string.Empty;
        isFinish = false;
    }

    public static IEnumerator GetOSSUrl()
    {
        WWW www = new WWW(PathRule.ServerRootPath + "GetOSSUrl?version=" + Engine.Instance.ClientVersion + "&platform=" + SDK.platformId);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            ossUrl = www.text.Trim();
            OutLog.Log("资源地址:" + ossUrl);
        }
    }

    /// <summary>
    /// Without an answer from the server the game cannot go on: the player is told and the game
    /// ends, and checkFinish stays false.
    /// </summary>
    public static IEnumerator ProcessUpate()
    {
        WWW www = new WWW(PathRule.ServerRootPath + "GetVersions?version=" + Engine.Instance.ClientVersion + "&platform=" + SDK.platformId);
        yield return www;
        if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(ossUrl))
        {
            Debug.LogWarning("Update check failed " + www.error);
            SDK.NetworkConnectionFailureExit();
            yield break;
        }
        UpdateVersions versions = Util.ToObject<UpdateVersions>(www.text);
        List<string> changed = SettingData.setting.updateVersion.GetChanged(versions);
        OutLog.Log("更新文件数:" + changed.Count);
        SettingData.setting.updateVersion = versions;
        SettingData.SaveUserSetting();
        isFinish = true;
    }

    public static bool checkFinish()
    {
        return isFinish;
    }
}
