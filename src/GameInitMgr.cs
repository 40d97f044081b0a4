/*
 * Static game-side startup and per-frame upkeep. Init registers one NetBaseReception handler per
 * network module, starts UILogicManager and schedules a reachability check every 1000 ms. Update
 * is called from Engine.Update each frame outside plot mode and drives GameConnect, level loading
 * and the ping clock. The reachability check and the ping clock both consult UIMainCityDataMgr's
 * isGameing flag and GameConnect.isResetConnect before calling Relogin.
 */
using UnityEngine;
using SynoLio.Square;

public abstract class GameInitMgr
{

    static float _timeNum = 0;
    static bool isInit = false;
    /// <summary>
    /// 初始化消息解析器
    /// </summary>
    public static void Init()
    {
        // isInit is set before any registration, so a second call returns at once even if the
        // first one threw part way.
        if (isInit)
            return;

        isInit = true;
        NetBaseReception<UIAccountReception>.Init(ENetModule.ACCOUNT);
        NetBaseReception<UIRoleReception>.Init(ENetModule.ROLE);
        NetBaseReception<UIBagReception>.Init(ENetModule.GOOD);
        NetBaseReception<UICardReception>.Init(ENetModule.CARD);
        NetBaseReception<UIEmailReception>.Init(ENetModule.EMAIL);
        NetBaseReception<UIMainCityReception>.Init(ENetModule.PALACE);
        NetBaseReception<BattleReception>.Init(ENetModule.BATTLE);
        NetBaseReception<UITaskReception>.Init(ENetModule.TASK);
        NetBaseReception<UIFirstTopupReception>.Init(ENetModule.ACTIVITY);
        NetBaseReception<battle.MonsterBattleReception>.Init(ENetModule.MONSTERTASKBATTLE);
        NetBaseReception<battle.UICaveTaskReception>.Init(ENetModule.CAVEBATTLE);
        NetBaseReception<UIShopReception>.Init(ENetModule.SHOP);
        NetBaseReception<UIBuildingReception>.Init(ENetModule.BUILDING);
        NetBaseReception<UIWorkShopReception>.Init(ENetModule.WORKSHOP);
        NetBaseReception<UIAshramReception>.Init(ENetModule.ASHRAM);
        NetBaseReception<battle.PKBattleReception>.Init(ENetModule.PVP);
        NetBaseReception<UIRankReception>.Init(ENetModule.RANK);
        NetBaseReception<UIWorldBossReception>.Init(ENetModule.WORLDBOSS);
        NetBaseReception<UiChatReception>.Init(ENetModule.CHAT);
        NetBaseReception<UIWelfareReception>.Init(ENetModule.WELFARE);
        NetBaseReception<UIPrincipalityReception>.Init(ENetModule.COUNTRY);
        NetBaseReception<battle.CountryBattleReception>.Init(ENetModule.COUNTRYBATTLE);
        NetBaseReception<UIHireCorpsReception>.Init(ENetModule.MERCENARY);

        UILogicManager.Instance.InitManager();
        TimerBaseManager<TimerManager>.instance.DoLoop(1000,CheckInternetReachability);
    }

    public static void Update()
    {
        GameConnect.Update();
        PureSingleton<LoadLevelMgr>.instance.Update();
        PingSynchronization();
    }

    /// <summary>
    /// 检查网络是否可达，断网时重新登录
    /// </summary>
    public static void CheckInternetReachability()
    {
        // Relogin is started only when the player is in game, the device reports no network, and
        // GameConnect.isResetConnect is false.
        if(PureSingleton<UIMainCityDataMgr>.instance.isGameing&&Application.internetReachability == NetworkReachability.NotReachable&&!GameConnect.isResetConnect)
        {
            GameConnect.Relogin();
        }
    }



    private static void PingSynchronization()
    {
        // Frame time is added in whole milliseconds, truncated: a frame of 0.0166 s adds 16.
        TimerManager.serviceTime += (long)(RealTime.deltaTime*1000);
        _timeNum += RealTime.deltaTime;
        // Once more than 15 s has accumulated, one check runs and the counter goes back to zero,
        // dropping the overshoot. While isResetConnect is set nothing further happens. If the
        // player is in game and the socket is not connected, Relogin replaces the ping. Otherwise
        // a ping request is sent.
        if (_timeNum > 15)
        {
            _timeNum = 0;

            if (GameConnect.isResetConnect)
            {
                return;
            }

            if(UIMainCityDataMgr.instance.isGameing&&!GameSocket.Instance.Connected())
            {
                GameConnect.Relogin();
                return;
            }

            UIRoleRequest.Ping();
        }
    }



}
