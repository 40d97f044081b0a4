/*
 * Entry points for logging in and out. The login helpers store the login type and credentials in
 * settings before handing off to LoginServerMgr, and AutoLogin replays the saved type.
 * CompelLogout tears down the session and loads the ReLogin scene, then opens the login server
 * panel once it has loaded.
 */
using UnityEngine;
using battle;

public class UILoginMgr
{
    public static void Login()
    {
        UIAccountRequest.LoginToServer();
    }

    public static void Logout()
    {
        UIAccountRequest.LoginOut();
    }
    public static bool logoutState = false;
    /// <summary>
    /// 强制退出登录
    /// </summary>
    public static void CompelLogout()
    {
        logoutState = true;
        // Cleared so that a later failed connect shows its dialog without a retry action.
        PureSingleton<UIMainCityDataMgr>.instance.isGameing = false;
        GameSocket.Instance.Disconnect();
        HBattleResCache.Clear();
        UIFramework.UIManager.Instance.DestoryAllPanel(true);
        // This also drops the scheduled mission refresh and any other pending timers.
        TimerBaseManager<TimerManager>.instance.RemoveAllHandler();
        PureSingleton<HBattleActorMgr>.instance.ClearAll();
        PureSingleton<HBattleActorMgr>.instance.IsInit = false;
        // BackMainFinish runs after the ReLogin scene has loaded.
        PureSingleton<LoadLevelMgr>.instance.LoadLevelAsync("ReLogin", BackMainFinish);
        


    }

    public static void BackMainFinish()
    {
        SoundMgr.instance.StopBgSound();
        PureSingleton<DisposeDataMgr>.instance.ClearAll();
        UIDialog.RemoveAllText();
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.LoginServer);
    }

    public static void AutoLogin()
    {
        switch (SettingData.setting.loginType)
        {
            case LoginType.Accounts:
                AccountLogin();
                break;
            case LoginType.Facebook:
                // The Facebook path only records the login type.
                FacebookLogin();
                break;
            case LoginType.Visitor:
                VisitorLogin();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 游客登陆
    /// </summary>
    public static void VisitorLogin()
    {
        SettingData.setting.loginType = LoginType.Visitor;
        // The device identifier becomes the visitor name.
        SettingData.setting.visitorName = SystemInfo.deviceUniqueIdentifier;
        PureSingleton<LoginServerMgr>.instance.AccountLogin();
    }
    /// <summary>
    /// facebook登陆
    /// </summary>
    public static void FacebookLogin()
    {
        SettingData.setting.loginType = LoginType.Facebook;
    }
    /// <summary>
    /// 账号登陆
    /// </summary>
    public static void AccountLogin()
    {
        SettingData.setting.loginType = LoginType.Accounts;
        PureSingleton<LoginServerMgr>.instance.AccountLogin();
    }
    public static void AccountLogin(string name, string pwd)
    {
        // Clears the visitor name so the saved account credentials take its place.
        SettingData.setting.visitorName = string.Empty;
        SettingData.setting.accountName = name;
        SettingData.setting.accountPw = pwd;
        AccountLogin();
    }
}
