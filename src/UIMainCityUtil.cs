/*
 * Holds shared scene state for the city and the scene switches between the main city, PvP maps,
 * the world boss and the country battle. Its constructor keeps IsInMainCity and IsInMyCity in step
 * with leave and back messages. SwitchCity, EnterBossCity and EnterCountryCity each set
 * isChangeCity and battleType, start music, clear battle actors, show the loading panel and load a
 * scene. CurrentMapID then derives the map id from battleType, so it depends on which of those
 * methods ran last.
 */
using System.Collections.Generic;
using battle;
using UnityEngine;

/// <summary>常规类属性</summary>
public class UIMainCityUtil : PureSingleton<UIMainCityUtil>
{
    public bool IsInMainCity = true;
    public bool IsInMyCity = false;
    public bool isChangeCity = false;
    public GameType.BattleType battleType;
    public bool isFirstTimeEnter = false;
    public int currentMapID = 0;
    /// <summary>
    /// These handlers are subscribed once, when the singleton is built, and are never removed here.
    /// </summary>
    public UIMainCityUtil()
    {
        MessageCenter.AddMessage(EMessage.Leave_Main_City, () => { IsInMainCity = false; });
        MessageCenter.AddMessage(EMessage.Back_Main_City, () => { IsInMainCity = true; });
        MessageCenter.AddMessage(EMessage.Leave_My_City, () => { IsInMyCity = false; });
        MessageCenter.AddMessage(EMessage.Back_My_City, () => { IsInMyCity = true; });
    }
    public int CurrentMapID 
    {
        get 
        {
            // For PvpBattle it returns the id stored by SwitchCity. For NONE it returns the
            // building data's mapId instead, so SwitchCity(3) without PvP stores 3 but this getter
            // does not return it. World boss gives 100, country battle 101, and any other type 0.
            if (PureSingleton<UIMainCityUtil>.instance.battleType == GameType.BattleType.PvpBattle)
            {
                return this.currentMapID;
            }
            else if (PureSingleton<UIMainCityUtil>.instance.battleType == GameType.BattleType.NONE)
            {
                return PureSingleton<UIMainCityDataMgr>.instance.buildingData.mapId;
            }
            else if (PureSingleton<UIMainCityUtil>.instance.battleType == GameType.BattleType.WorldBossBattle)
            {
                return 100;
            }
            else if (PureSingleton<UIMainCityUtil>.instance.battleType == GameType.BattleType.CountryBattle)
            {
                return 101;
            }
            return 0;
        }
    }

    // switch city
    public void SwitchCity(int mapID, bool isPk = false)
    {
        this.isChangeCity = true;
        // battleType is set before the scene loads, so CurrentMapID already reflects the new mode
        // while loading.
        if (isPk)
        {
            this.battleType = GameType.BattleType.PvpBattle;
            SoundMgr.instance.PlayBgMusic(BGMType.pk);
        }
        else 
        {
            this.battleType = GameType.BattleType.NONE;
            SoundMgr.instance.PlayBgMusic(BGMType.main);
        }
        this.currentMapID = mapID;
        HBattleActorMgr.instance.ClearAll();
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Loading);
        // Only ids 1 to 4 have scenes. For any other id the state changes, actor clearing and
        // loading panel above have already happened before the error is logged.
        if (mapID == 1)
        {   
            UnityEngine.SceneManagement.SceneManager.LoadScene("ditu");
        }
        else if (mapID == 2)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("ditu2");
        }
        else if (mapID == 3)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("ditu3");
        }
        else if (mapID == 4)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("ditu4");
        }
        else
        {
            OutLog.LogError("map id is not found,id=" + mapID);
        }
    }

    public void EnterBossCity()
    {
        SoundMgr.instance.PlayBgMusic(BGMType.boss);
        // Unlike SwitchCity, this also destroys all open panels and resets
        // HBattleActorUtil.currNear to 1 before loading the boss scene.
        HBattleActorUtil.currNear = 1;
        this.isChangeCity = true;
        this.battleType = GameType.BattleType.WorldBossBattle;
        this.IsInMyCity = false;
        HBattleActorMgr.instance.ClearAll();
        UIFramework.UIManager.Instance.DestoryAllPanel(true);
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Loading);
        UnityEngine.SceneManagement.SceneManager.LoadScene("boss");
        // 创建bossView
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(5, new Handler(this.CreateBossCityView), false);

    }

    private void CreateBossCityView() 
    {

        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleActor);
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattkeActorDamage);
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BossBlood);
    }

    /// <summary>
    /// 创建城市框体
    /// </summary>
    public void CreateMyCityView()
    {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.MainCity);
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleActor);
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattkeActorDamage);
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BuilidngTips);
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.SourceNum);

        // The first-time popup shows the first FirstTime config, if one exists. The flag is
        // cleared even when the list is empty, so this check runs once per time the flag is set.
        if (this.isFirstTimeEnter) 
        {
            List<PopupCfg> listCfg = BaseCfgHelper<PopupCfgHelper, PopupCfg>.instance.GetCfgByType(TriggerType.FirstTime);
            if (listCfg.Count > 0)
            {
                PopupCfg popCfg = listCfg[0];
                PureSingleton<UIPopupDataMgr>.instance.OpenView(popCfg);
            }
            this.isFirstTimeEnter = false;
        }
    }

    internal void EnterCountryCity()
    {
        SoundMgr.instance.PlayBgMusic(BGMType.Country);
        // Posting Leave_My_City lets subscribers react, including the constructor's handler that
        // clears IsInMyCity; the line below also clears it directly.
        MessageCenter.PostMessage(EMessage.Leave_My_City);
        this.isChangeCity = true;
        this.battleType = GameType.BattleType.CountryBattle;
        this.IsInMyCity = false;
        HBattleActorMgr.instance.ClearAll();
        UIFramework.UIManager.Instance.DestoryAllPanel(true);
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Loading);
        UnityEngine.SceneManagement.SceneManager.LoadScene("gongguo");
        // The country views are opened right after LoadScene in the same call, with no frame delay
        // like the boss path.
        this.CreateCountryView();
    }

    // 创建挂国战
    private void CreateCountryView()
    {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleActor);
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattkeActorDamage);
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Fight);
    }
}
