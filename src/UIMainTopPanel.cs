/*
 * Top bar panel showing the player name, palace level, popularity, fight force, gold, diamonds,
 * honor and team experience, plus a two-state chat button. OnShowPanel fills every label from
 * PlayerData, UIMainCityDataMgr, BattleTeamMgr and UIBagDataMgr. Each Refresh method re-reads one
 * value and is called through UIMainTopLogic's message subscriptions.
 */
using UnityEngine;
using UIFramework;

public class UiMainTopPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnSetTeam;
    public UIEventListener.VoidDelegate OnPlayerSet;

    private UILabel PlayerName;
    private UILabel LvLabel;
    private UILabel PopularityNum;
    private UILabel FightForceNum;
    private UILabel GoldVal;
    private UILabel DiamondVal;
    private UILabel HonorVal;
    private UILabel ExpVal;

    public UIEventListener.VoidDelegate OnChat;

    private GameObject Chat_Normal;
    private GameObject Chat_Select;


    public UiMainTopPanel()
    {
    }

    protected override void InitPanelProperty()
    {
        // TopBar panel type with no background mode.
        m_PanelProperty.panelType = UIPanelType.TopBar;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/PlayerName");
        LvLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/LvLabel");
        PopularityNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Popularity/PopularityNum");
        FightForceNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/FightForce/FightForceNum");

        GoldVal = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Gold/GoldVal");
        DiamondVal = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Diamond/DiamondVal");
        HonorVal = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Rong/HonorVal");
        ExpVal = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/EXP/ExpVal");

        Chat_Normal = GameObjectUtil.FindChildGO(transform, "ChatBtn/Normal");
        Chat_Select = GameObjectUtil.FindChildGO(transform, "ChatBtn/Selected");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopLeft/TeamBtn")).onClick = OnPlayerSet;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopLeft/SettingBtn")).onClick = OnSetTeam;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChatBtn")).onClick = OnChat;

    }

    #region 设置文字

    protected override void OnShowPanel()
    {
        PlayerName.text = PlayerData.playerVo.name;
        // The level is skipped until building data arrives; the BuidingData_Set message later
        // calls SetLevel.
        if (PureSingleton<UIMainCityDataMgr>.instance.buildingData != null)
        {
            SetLevel();
        }
        RefreshFighForce();
        RefreshGold();
        RefreshDiamonds();
        RefreshHonor();
        RefreshExp();
        RefreshPopularity();

        SetChatOpenState(false);
    }

    internal void RefreshFighForce()
    {
        FightForceNum.text = PureSingleton<battle.BattleTeamMgr>.instance.GetFightForce().ToString();
    }

    internal void SetLevel()
    {
        // Reads the Palace entry directly, so buildingData and its Palace level must exist.
        LvLabel.text = Language.text("UI_TopBar_Lv", PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Palace]);
    }

    internal void RefreshPopularity()
    {
        PopularityNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(MoneyType.Popularity).ToString();
    }

    internal void RefreshExp()
    {
        ExpVal.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(MoneyType.TeamExp).ToString();
    }

    internal void RefreshHonor()
    {
        HonorVal.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(MoneyType.Honor).ToString();
    }

    internal void RefreshGold()
    {
        GoldVal.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(MoneyType.Gold).ToString();
    }

    internal void RefreshDiamonds()
    {
        DiamondVal.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(MoneyType.Diamonds).ToString();
    }

    internal void RefreshName()
    {
        PlayerName.text = PlayerData.playerVo.name;
    }
    #endregion

    internal void OnExpChange(int need)
    {
        // Shows the team exp that would remain after the need; for example, 500 held and a need of
        // 120 show 380. The bag count itself is unchanged.
        ExpVal.text = (PureSingleton<UIBagDataMgr>.instance.GetItemNum(MoneyType.TeamExp) - need).ToString();
    }

    public void SetChatOpenState(bool isOpen) {
        // The Normal and Selected objects are kept mutually exclusive.
        Chat_Normal.SetActive(!isOpen);
        Chat_Select.SetActive(isOpen);
    }
}
