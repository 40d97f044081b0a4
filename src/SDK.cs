/*------------------------
*    SDK基类
*-----------------------
*/

using System;
using UnityEngine;


/// <summary>
/// Platform entry point held in a static Instance. Awake attaches AnySDKCall to the same GameObject
/// so the static Pay can reach it. Update turns the Escape key (Android back) into the exit prompt.
/// The static properties read the platform config.
/// </summary>
public class SDK : MonoBehaviour
{
    public static SDK Instance;

    private AnySDKCall anySdkCall;

    void Awake()
    {
        Instance = this;
        // AnySDKCall.Start, which initializes AnySDK, runs later, when Unity starts this new
        // component.
        anySdkCall = gameObject.AddComponent<AnySDKCall>();
    }

    private float lastTime;
    private int downCount;
    private float shortestTime = 2f;    //判断退出的时间


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitGame();
        }
    }

    public static string GetUserUnicodeID()
    {
        try
        {
            // Builds accountId-serverId-guid, for example 12-3-456. If the player or server record
            // is missing, the exception is logged and an empty string is returned.
            return PlayerData.playerVo.accoutId + "-" + PureSingleton<ServerListDataMgr>.instance.curServerVo.id + "-" + PlayerData.playerVo.guid;
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message,ex.StackTrace);
            return string.Empty;
        }
    }
    #region 属性
    /// <summary>
    /// 是否是母包登陆 
    /// </summary>     
    public static bool isMyAccount
    {
        get
        {
            // True when AnySDK reports that no user plugin exists.
            return !anysdk.AnySDK.getInstance().isUserPluginExist();
        }
    }

    /// <summary>
    /// 平台ID
    /// </summary>
    public static int platformId
    {
        get
        {
            // Always -1, so platformName and platformCfg both look up the config for id -1.
            return -1;
        }
    }

    /// <summary>
    /// 平台名
    /// </summary>
    public static string platformName
    {
        get
        {
            if(BaseCfgHelper<PlatformCfgHelper,PlatformCfg>.instance.GetCfg(platformId)==null)
            {
                return string.Empty;
            }
            return BaseCfgHelper<PlatformCfgHelper, PlatformCfg>.instance.GetCfg(platformId).name;
        }
    }
    /// <summary>
    /// 平台配置
    /// </summary>
    public static PlatformCfg platformCfg
    {
        get
        {
            // Callers never get null: a missing config yields a new PlatformCfg.
            if (BaseCfgHelper<PlatformCfgHelper, PlatformCfg>.instance.GetCfg(platformId) == null)
            {
                return new PlatformCfg();
            }
            return BaseCfgHelper<PlatformCfgHelper, PlatformCfg>.instance.GetCfg(platformId);
        }
    }
   
    #endregion 属性

    /// <summary>
    /// 支付接口
    /// </summary>
    /// <param name="order_id"></param>
    public static void Pay(int order_id)
    {
        // Needs Instance set by Awake. Before Awake, or after OnDestroy clears it, this throws
        // NullReferenceException.
        Instance.anySdkCall.Pay(order_id);
    }

        public static void NetworkConnectionFailureExit()
        {
            UIDialog.ShowOneBtn(InitLanguageUtil.GetNetworkConnectionFailure(),InitLanguageUtil.GetYes(),OnExitGame);
        }


    /// <summary>
    /// 退出游戏提示
    /// </summary>
    public static void ExitGame()
    {
        // OnExitGame is passed to the dialog as its callback.
        UIDialog.ShowTwoBtn("ui_are_you_sure_to_exit", "ui_Confirm", "ui_Cancel",OnExitGame);

    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public static void OnExitGame()
    {
        OutLog.Log("退出游戏");
        Application.Quit();
    }

    void OnDestroy()
    {
        Instance = null;

        // The SDK's destroy is called only when the user plugin reports that it supports it.
        if (anysdk.AnySDKUser.getInstance().isFunctionSupported("destroy"))
        {
            //// 调用SDK的destroy
            anysdk.AnySDKUser.getInstance().callFuncWithParam("destroy");
        }
    }
}
