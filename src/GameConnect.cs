/*
 * Drives the socket connection lifecycle. Each frame Update pumps the socket and treats an
 * IOException as a broken link. Relogin tears the link down and offers a reconnect dialog, and
 * ConnectToServer starts a connection to the currently chosen server. The outcome arrives through
 * NotifyConnectionResult and is handled a frame later in ConnectionResult, which either resumes
 * the session or logs in again. Relogin sets isResetConnect, and ConnectionResult reads it and
 * clears it after a successful connect.
 */
using UnityEngine;

public class GameConnect
{
    public static bool isResetConnect = false;
    /// <summary>
    /// socket更新
    /// </summary>
    public static void Update()
    {
        try
        {
            GameSocket.Instance.Update();
        }
        catch (System.IO.IOException e)
        {
            Debug.Log("数据包出错，重新登陆:" + e.Message + ",StackTrace=" + e.StackTrace);
            // A read error is treated as a lost connection rather than rethrown, so the frame loop
            // keeps running.
            Relogin();
        }
    }
    public static void LoginFail()
    {
        UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm", ConnectToServer);
    }
    public static void Relogin()
    {
        //清除接收数据
        GameSocket.Instance._clientDataDic.Clear();
        // Set before disconnecting so that the next successful connect resumes the existing role
        // instead of starting a fresh login.
        isResetConnect = true;
        GameSocket.Instance.Disconnect();
        UIWaiting.Hide();
        UIDialog.ShowOneBtn("ui_connect_break", "ui_Confirm", ConnectToServer);
    }
    /// <summary>
    /// 连接到服务器
    /// </summary>
    public static void ConnectToServer()
    {
        UIWaiting.Show();
        var serverVo = PureSingleton<ServerListDataMgr>.instance.curServerVo;
        if (serverVo != null)
        {
            GameSocket.Instance.BeginConnect(serverVo.ip, serverVo.port);
        }
    }

    /// <summary>
    /// 通知连接结果
    /// </summary>
    /// <param name="result"></param>
    /// <param name="why"></param>
    public static void NotifyConnectionResult(bool result, string why)
    {
        // ConnectionResult runs one frame later through the timer manager, not inside this call.
        TimerBaseManager<TimerManager>.instance.DoFrameOnce<bool>(1, ConnectionResult, false, result);
    }

    static void ConnectionResult(bool result)
    {
        if (result)
        {
            OutLog.Log("连接成功");
            UIWaiting.Hide();
            // Resume only when reconnecting with a role already loaded; otherwise send a fresh
            // account login.
            if (isResetConnect && PlayerData.playerVo != null)
            {
                UIRoleRequest.ResetConnect();
            }
            else if (!SDK.isMyAccount)
            {
                UILoginMgr.Login();
            }
            else
            {
                UILoginMgr.Login();
            }
            GameSocket.OnRelogin();
            isResetConnect = false;
        }
        else
        {
            UIWaiting.Hide();
            // The retry button is offered only while in game; at the login stage the dialog just
            // closes.
            if (PureSingleton<UIMainCityDataMgr>.instance.isGameing )
            {
                UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm", ConnectToServer);
            }
            else
            {
                UIDialog.ShowOneBtn("ui_not_connect_server", "ui_Confirm");
            }
        }
    }
}
