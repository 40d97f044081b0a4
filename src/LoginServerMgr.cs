/*
 * Logs an account in over HTTP and then, on success, fetches the server list and checks the client
 * version before opening server selection. AccountLogin starts LoadServerList on the engine's
 * coroutine runner. LoadServerList waits for UseLogin to set loginState and shows a dialog for
 * each failure state. On success it saves settings, waits for UpdateServerList to fill
 * ServerListDataMgr and the version bounds, then compares ClientVersion against them. loginState,
 * minVersion and maxVersion are fields shared between the coroutines, so each must be read only
 * after the coroutine that writes it has finished.
 */
using System.Collections;
using UIFramework;
using UnityEngine;
using System.Collections.Generic;

public class LoginServerMgr : PureSingleton<LoginServerMgr>
{
    public enum ELoginState
    {
        ConnectFailed,
        LoginFailed,
        LoginSuccess,
        Usename_Not_Exist,
    }

    /// <summary>
    /// Written by UseLogin on each attempt and read by LoadServerList only after that coroutine
    /// completes.
    /// </summary>
    public ELoginState loginState;
    /// <summary>
    /// Bounds from the last UpdateServerList that parsed a list; if the list request fails they
    /// keep earlier values, zero at first.
    /// </summary>
    int minVersion;
    int maxVersion;

    public void AccountLogin()
    {
        Engine.Instance.StartCoroutine(LoadServerList());
    }

    IEnumerator LoadServerList()
    {
        // Yielding the started coroutine suspends here until UseLogin finishes, so loginState is
        // current below.
        yield return Engine.Instance.StartCoroutine(UseLogin());
        if (loginState == ELoginState.LoginSuccess)
        {
            OutLog.Log("登陆成功，LoginType:" + SettingData.setting.loginType);
            SettingData.SaveUserSetting();
            yield return Engine.Instance.StartCoroutine(UpdateServerList());
        }
        else if (loginState == ELoginState.ConnectFailed)
        {
            UIDialog.Show("ui_not_connect_server");
            yield break;
        }
        else if (loginState == ELoginState.LoginFailed)
        {
            UIDialog.Show("ui_error_invalid_password");
            yield break;
        }
        else if (loginState == ELoginState.Usename_Not_Exist)
        {
            UIDialog.Show("ui_usename_not_exist");
            yield break;
        }
        if (PureSingleton<ServerListDataMgr>.instance.updateServerResult)
        {
            // Example with minVersion 5 and maxVersion 7: client 4 gets the forced dialog, client
            // 6 the optional one, client 7 or above neither; LoginSuccess runs in all three cases.
            if (Engine.Instance.ClientVersion < minVersion)
            {
                UIDialog.ShowOneBtn("ui_version_update_compel", ShowNewVersion);
            }
            else if (Engine.Instance.ClientVersion < maxVersion)
            {
                // Only the first button gets a handler, which logs the platform config and opens
                // its update URL.
                UIDialog.ShowTwoBtn("ui_version_update_optional", () =>
                {
                    OutLog.Log("平台Cfg:" + Util.ToJson(BaseCfgHelper<PlatformCfgHelper, PlatformCfg>.instance.GetAllCfg()));
                    OutLog.Log(string.Format("平台：{0},更新版本跳转URL：{1}", SDK.platformId, SDK.platformCfg.url));
                    Application.OpenURL(SDK.platformCfg.url);
                }, null);
            }
            LoginSuccess();
        }
        else
        {
            UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm", () =>
            {
                Application.Quit();
            });
        }
    }

    /// <summary>
    /// Posts, in order, hide the account panel, announce success, then open the server panel.
    /// </summary>
    void LoginSuccess()
    {
        //进行登陆后初始化
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoginAccount);
        MessageCenter.PostMessage(EMessage.Login_Account_Success);
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoginServer);
    }

    void ShowNewVersion()
    {
        UIDialog.ShowOneBtn("检测到有新的版本，请前往更新", () =>
        {
            // Showing the same dialog again before opening the URL means a new prompt follows
            // every press.
            ShowNewVersion();
            Application.OpenURL(SDK.platformCfg.url);
        });
    }

    public IEnumerator UseLogin()
    {
        UIWaiting.Show();
        WWW www = null;
        if (SettingData.setting.loginType == LoginType.Facebook)
        {
        }
        else
        {
            // Supplying body bytes makes WWW send a POST with the form parameters.
            www = new WWW(PathRule.ServerRootPath + "UseLogin", Util.stringToBytes(GetHttpParam()));
        }
        OutLog.Log("开始登陆,URL=" + PathRule.ServerRootPath + "UseLogin");
        yield return www;
        UIWaiting.Hide();
        // Any transport error becomes ConnectFailed; the body is examined only when there is no
        // error.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogWarning("Login failed " + www.error);
            loginState = ELoginState.ConnectFailed;
            yield break;
        }
        OutLog.Log("登陆返回结果码：" + www.text);
        // Exact match on the body text; anything besides the two known codes counts as
        // LoginFailed.
        if (www.text == "success")
        {
            loginState = ELoginState.LoginSuccess;
        }
        else if (www.text == "usename_not_exist")
        {
            loginState = ELoginState.Usename_Not_Exist;
        }
        else
        {
            loginState = ELoginState.LoginFailed;
        }
    }

    public IEnumerator UpdateServerList()
    {
        UIWaiting.Hide();
        WWW www = new WWW(PathRule.ServerRootPath + "GetServerList?version=" + Engine.Instance.ClientVersion + "&platform="+SDK.platformId);
        yield return www;
        UIWaiting.Hide();
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogWarning("Load ServerList Failed " + www.error);
            yield break;
        }
        // The server list is rebuilt as recommend entries then common ones, keeping only test 0;
        // recommend [A test 0, B test 1] plus common [C test 0] gives [A, C], and an entry in both
        // lists is added twice.
        var data = Util.ToObject<ServerListVo>(www.text);
        PureSingleton<ServerListDataMgr>.instance.serverListVo = data;
        ServerListVo sl1 = data;
        PureSingleton<ServerListDataMgr>.instance.serverList = new List<ServerVo>();
        for (int i = 0; i < sl1.recommend.Count; i++)
        {
            if (sl1.recommend[i].test == 0)
            {
                PureSingleton<ServerListDataMgr>.instance.serverList.Add(sl1.recommend[i]);
            }

        }
        for (int i = 0; i < sl1.common.Count; i++)
        {
            if (sl1.common[i].test == 0)
            {
                PureSingleton<ServerListDataMgr>.instance.serverList.Add(sl1.common[i]);
            }
        }
        minVersion = sl1.minVersion;
        maxVersion = sl1.maxVersion;
    }

    private string GetHttpParam()
    {
        // Visitors send empty user and password plus visitor_name; other types send credentials
        // and empty visitor_name. The device id goes in every case.
        bool isVisitor = SettingData.setting.loginType == LoginType.Visitor;
        return string.Format("platformId={0}&user={1}&password={2}&device={3}&visitor_name={4}",
            SDK.platformId,
            isVisitor ? string.Empty : EscapeParam(SettingData.setting.accountName),
            isVisitor ? string.Empty : EscapeParam(SettingData.setting.accountPw),
            EscapeParam(SystemInfo.deviceUniqueIdentifier),
            isVisitor ? EscapeParam(SettingData.setting.visitorName) : string.Empty);
    }

    private static string EscapeParam(string value)
    {
        // Null or empty becomes an empty string, and other values are URL-escaped so characters
        // like & or = cannot split the form body.
        return string.IsNullOrEmpty(value) ? string.Empty : WWW.EscapeURL(value);
    }
}
