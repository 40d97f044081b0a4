/*
 * Boots the client and relays network traffic. Awake publishes the component as Instance and finds
 * the UI root. Start runs one-time static setup and raises OnAwake; unless isPlot is set, it also
 * starts analytics, keeps the object across scenes, creates the socket with this as its callback,
 * forwards UI clicks to MessageCenter and starts the update check. CheckUpdateFinish opens the
 * language panel if no language is chosen yet, and the login panel otherwise. Each frame, Update
 * advances all timers and runs GameInitMgr.Update; incoming messages arrive through
 * ProcessNetMessage and go on to NetReceptionMgr.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using anysdk;
using StaticInitialization;

public class Engine : MonoBehaviour,IClientCallback
{
    public static Engine Instance;
    public UIRoot uiRoot;
    public NetAddressType AddressType;
    public bool isPlot = false; 

    /// <summary>
    /// These public fields are serialized by Unity, so values set on the component in the inspector
    /// replace these initializers.
    /// </summary>
    public string intranetAddress = "http://192.168.99.202:8080";
    public string iOS_internetAddress = "http://ios1.game.example:8080";
    public string Android_internetAddress = "http://and1.game.example:8080";
    public string Taptap = "http://tap.game.example:8080";
    public string masterAddress
    {
        get
        {
            // Any other AddressType falls back to intranetAddress.
            switch (AddressType)
            {
                case NetAddressType.iOS_internet:
                    return iOS_internetAddress;
                case NetAddressType.Android_internet:
                    return Android_internetAddress;
                case NetAddressType.Taptap:
                    return Taptap; 
                default:
                    return intranetAddress;
            }
        }
    }  
    public int ClientVersion = 1;

    private bool isPause = true;

    void Awake()
    {
        Instance = this;

        if (uiRoot == null)
        {
            uiRoot = GameObject.Find("UI Root").GetComponent<UIRoot>();
        }
    }
    
    void Start()
    {
        StaticInitialization.StaticInitialization.doOnce();        
        // 调用生命周期事件
        UIEventSystem.UIEventMgr.Raise<EngineRule.GameMainEvent>(EngineRule.GameMainEvent.OnAwake, this);

        Input.multiTouchEnabled = true;
                
        // In plot mode Start stops here. There are then no analytics, no DontDestroyOnLoad, no
        // socket, no click forwarding, no sound and no update check.
        if(isPlot) { return; }

        //游戏统计start
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", SDK.platformName);

        //后台挂起
        Application.runInBackground = true;
        Screen.sleepTimeout = -1;	//ScreensleepTimeout to Never

        GameObject.DontDestroyOnLoad(gameObject);

        //创建网络连接
        GameSocket gameSocket = new GameSocket();
        gameSocket.callback = this;


        // 开启初始化
        UICamera.onClick = (GameObject go) => 
        {
            // Every UICamera click is reposted with the clicked GameObject as the only argument.
            MessageCenter.PostMessage(EMessage.UICamera_Click, go);
        };

        gameObject.AddComponent<SoundMgr>();

        //开启更新
        GameLoad.StartLoad(new GameLoad.CheckFileFinish(CheckUpdateFinish));
        //监听开始
        SoundMgr.instance.InitAudioListener();
    }


    
    /// <summary>
    /// 检查更新完成后的回调
    /// </summary>
    void CheckUpdateFinish()
    {   
        //必须先是说语言 再去切游戏登陆界面
        if (!PureSingleton<UISelectLanguageMgr>.instance.IsSelect())
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.SelectLanguage);
            return;
        }

        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.LoginServer);
     }
    
    
    void Update()
    {
        // Each timer runs inside its own try, so a throwing timer is logged and the rest still
        // advance this frame.
        TimerManager.timerList.ForEach((advance) =>
        {
            try
            {
                advance.AdvanceTime();
            }
            catch (System.Exception ex)
            {
                OutLog.LogError(ex.Message, ex.StackTrace);
            }
        });

        if (!isPlot)
            GameInitMgr.Update();
    }

    void OnDestroy()
    {
        // The socket is disconnected only if an instance exists, and plot mode skips creating one
        // in Start.
        if(GameSocket.Instance != null)
            GameSocket.Instance.Disconnect();
        Debug.Log("退出游戏");;
        TalkingDataGA.OnEnd();
    }



    public void ProcessNetMessage(Msg msg, string clientJson)
    {
        // Logs the receive time, the module as both enum name and number, and the command before
        // passing the message on.
        OutLog.Log(string.Format("<color='green'>[{3}] ReceiveMessage  module = {0}({1}) , cmd = {2}</color>", (ENetModule)msg.module, msg.module, msg.cmd,TimerUtils.GetNowTimer()));
        NetReceptionMgr.PostReception(msg, clientJson);

    }

}

/// <summary>
/// Shared constants: lifecycle event ids (OnAwake is raised in Engine.Start), a ping interval of
/// 15, and a 960 by 1280 size. GameWidth and GameHeight are static fields rather than const, so
/// they can change at runtime.
/// </summary>
public class EngineRule
{
    public enum GameMainEvent
    {
        OnAwake,
        OnDestroy,
        OnLogout,
        OnLogin,
        Msg_Rec,
    }
    public const int PingTime = 15;

    public static  int GameWidth = 960;
    public static  int GameHeight = 1280;
}
