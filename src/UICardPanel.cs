/*
 * Card detail panel: InitData receives a CardVo, which is shown in an info view and in one of five
 * tab views under the tab bar, with lock overlays and equipment slots around them.
 * OnBindPanelElements finds every child object once. OnShowPanel then publishes the card to
 * UICardDataMgr, selects tab 0, and refreshes the locks and equipment slots. Tab buttons go
 * through a UIGroup that calls OnTapClick to allow or refuse a tab and OnTapChange to swap views
 * through the CurrentView setter. RefreshPanel reloads the card by its onlyId and redraws the info
 * view and the active tab.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UICardPanel : UIBasePanel
{
    /// <summary>
    /// Set by other code; AddDelegate copies the delegate onto the button, so a value assigned
    /// after AddDelegate runs does not reach the button.
    /// </summary>
    public UIEventListener.VoidDelegate OnDecompose;
    public UIEventListener.VoidDelegate OnChangeName;

    internal CardVo card;
    internal UICardInfoView infoView;

    private UIGroup CardViewGroup;
    internal UICardDataView dataView;
    internal UICardUpgradeView upgradeView;
    internal UICardEquipView equipView;
    internal UICardSkillView skillView;
    internal UICardCrystalView crystalView;

    private GameObject FeedLocked;
    private GameObject EquipLocked;
    private GameObject SkillLocked;
    private GameObject CrystalLocked;

    private UICardBaseView currentView;
    /// <summary>
    /// Tab switches go through this setter: the old view is hidden before the new one is stored and
    /// given the panel's current card, so only one tab view is drawn at a time; assigning null just
    /// hides the old view.
    /// </summary>
    internal UICardBaseView CurrentView
    {
        set
        {
            if (currentView != null)
            {
                currentView.HideView();
            }

            currentView = value;

            if (currentView != null)
            {
                currentView.UpdateView(card);
            }
        }

        get { return currentView; }
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        infoView = new UICardInfoView(GameObjectUtil.FindChildGO(transform, "CenterPart"));

        // The tab buttons are looked up by name, Guide_CardFunctionBtn1 up to
        // Guide_CardFunctionBtnN, where N is the child count of TapSelect, so list position 0
        // holds button 1 and the UIGroup index is that position cast to UICardMessageTap.
        List<GameObject> CardSelectBtnGOs = new List<GameObject>();
        Transform CardMessageBtns = transform.Find("TapSelect");
        // Button 3 is also kept on its own so OnShowPanel can grey it for monster cards.
        EquipBtn = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_CardFunctionBtn3");
        for (int i = 1; i <= CardMessageBtns.childCount; i++)
        {
            CardSelectBtnGOs.Add(GameObjectUtil.FindChildGO(CardMessageBtns, "Guide_CardFunctionBtn" + i));
        }

        // Equipment slots are the children of CenterPart/Equipments named Equip0, Equip1 and so
        // on; the icon and quality lists are filled in the same order, so index i in all three
        // lists refers to the same slot.
        Transform equipments = transform.Find("CenterPart/Equipments");
        for (int i = 0; i < equipments.childCount; i++)
        {
            equipObjects.Add(GameObjectUtil.FindChildGO(equipments, "Equip" + i));
        }

        for (int i = 0; i < equipObjects.Count; i++)
        {
            EquipIconList.Add(GameObjectUtil.FindChildComponent<UITexture>(equipObjects[i], "EquipIcon"));
            EquipQualityList.Add(GameObjectUtil.FindChildComponent<UISprite>(equipObjects[i], "quality"));
        }
        CardViewGroup = new UIGroup(CardSelectBtnGOs, OnTapChange, OnTapClick);
        dataView = new UICardDataView(GameObjectUtil.FindChildGO(transform, "BottonPart/PopCardData"));
        upgradeView = new UICardUpgradeView(GameObjectUtil.FindChildGO(transform, "BottonPart/PopUpLv"), this);
        equipView = new UICardEquipView(GameObjectUtil.FindChildGO(transform, "BottonPart/PopEquipments"));
        skillView = new UICardSkillView(GameObjectUtil.FindChildGO(transform, "BottonPart/PopSkills"));
        crystalView = new UICardCrystalView(GameObjectUtil.FindChildGO(transform, "BottonPart/PopCrystal"));

        // Each lock overlay sits under its tab button and is toggled by SetAllLock.
        FeedLocked = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_CardFunctionBtn2/locked");
        EquipLocked = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_CardFunctionBtn3/locked");
        SkillLocked = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_CardFunctionBtn4/locked");
        CrystalLocked = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_CardFunctionBtn5/locked");
    }

    /// <summary>
    /// Called with the newly selected tab index; an index outside the five known tabs leaves the
    /// current view unchanged.
    /// </summary>
    private void OnTapChange(int index)
    {
        switch ((UICardMessageTap)index)
        {
            case UICardMessageTap.Data:
                CurrentView = dataView;
                break;
            case UICardMessageTap.Upgrade:
                CurrentView = upgradeView;
                break;
            case UICardMessageTap.Equip:
                CurrentView = equipView;
                break;
            case UICardMessageTap.Skill:
                CurrentView = skillView;
                break;
            case UICardMessageTap.Crystal:
                CurrentView = crystalView;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns whether a tab may be selected: Upgrade and unknown indexes always pass, and each
    /// other tab passes only when the module-open check for its ModuleType returns OpenFlag.Open
    /// (the Data tab is checked against Card_Feed).
    /// </summary>
    private bool OnTapClick(int index)
    {
        switch ((UICardMessageTap)index)
        {
            case UICardMessageTap.Data:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Card_Feed, true) == OpenFlag.Open;
            case UICardMessageTap.Equip:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Card_Equip, true) == OpenFlag.Open;
            case UICardMessageTap.Upgrade:
                return true;
            case UICardMessageTap.Skill:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Card_Skill, true) == OpenFlag.Open;
            case UICardMessageTap.Crystal:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Crystal, true) == OpenFlag.Open;
            default:
                return true;
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "decomposeBtn")).onClick = OnDecompose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChangNameBtn")).onClick = OnChangeName;
    }

    /// <summary>
    /// A par that is not a CardVo leaves card null, and OnShowPanel then fails on card.CardCfg.
    /// </summary>
    public override void InitData(object par)
    {
        card = par as CardVo;
    }

    protected override void OnShowPanel()
    {
        PureSingleton<UICardDataMgr>.instance.SelectedCard = card;
        infoView.UpdateView(card);
        // Every show starts on tab index 0.
        CardViewGroup.Change(0);
        SetAllLock();
        RefreshEquip();
        // Monster cards get a greyed equipment button and hidden slot objects; other cards get the
        // button recoloured and the slots shown again, which undoes a grey state left by an
        // earlier monster card.
        if (card.CardCfg.cardType == CardType.Monster)
        {
            ColorUtil.Gray(EquipBtn, true);
            equipObjects.ForEach(a => { a.SetActive(false); });
        }
        else
        {
            ColorUtil.Colour(EquipBtn);

            equipObjects.ForEach(a => { a.SetActive(true); });
        }
    }

    private GameObject EquipBtn;
    private List<UITexture> EquipIconList = new List<UITexture>();
    private List<UISprite> EquipQualityList = new List<UISprite>();
    private List<GameObject> equipObjects = new List<GameObject>();
    /// <summary>
    /// Fills each equipment slot from the equipList of UICardDataMgr's card, not from this panel's
    /// card field. An entry of 0 marks an empty slot: its icon is cleared and its frame uses the
    /// quality-1 sprite. Any other entry is an item id whose config supplies the icon, and the
    /// frame sprite name is the prefix plus the integer quality, so quality 4 ends in -4. equipList
    /// must not have more entries than there are slots.
    /// </summary>
    public void RefreshEquip()
    {
        // Returns early when no slots are bound, such as a call before OnBindPanelElements.
        if (EquipIconList == null || EquipIconList.Count == 0) return;
        for (int i = 0; i < PureSingleton<UICardDataMgr>.instance.card.equipList.Count; i++)
        {
            if (PureSingleton<UICardDataMgr>.instance.card.equipList[i] != 0)
            {
                EquipIconList[i].mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(PureSingleton<UICardDataMgr>.instance.card.equipList[i]).icon);
                EquipQualityList[i].spriteName = "物品底框-" + (int)BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(PureSingleton<UICardDataMgr>.instance.card.equipList[i]).quality;
            }
            else
            {
                EquipIconList[i].mainTexture = null;
                EquipQualityList[i].spriteName = "物品底框-1";
            }
        }
    }

    /// <summary>
    /// For each of the four gated tabs, the lock overlay shows when the player misses the module's
    /// threshold. When minLevel is 0, the threshold is minPopularity compared with the player's
    /// popularity; otherwise minLevel is compared with the Palace building level. Example: minLevel
    /// 5 with palace level 4 shows the lock; minLevel 0 and minPopularity 200 with popularity 250
    /// hides it.
    /// </summary>
    public void SetAllLock()
    {
        int palaceLev = PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Palace];
        int pop = PlayerData.playerVo.Popularity;
        ModuleOpenCfg cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Card_Feed.ToString());
        if (cfg.minLevel == 0)
            FeedLocked.SetActive(pop < cfg.minPopularity);
        else
            FeedLocked.SetActive(palaceLev < cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Card_Equip.ToString());

        if (cfg.minLevel == 0)
            EquipLocked.SetActive(pop < cfg.minPopularity);
        else
            EquipLocked.SetActive(palaceLev < cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Card_Skill.ToString());

        if (cfg.minLevel == 0)
            SkillLocked.SetActive(pop < cfg.minPopularity);
        else
            SkillLocked.SetActive(palaceLev < cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Crystal.ToString());

        if (cfg.minLevel == 0)
            CrystalLocked.SetActive(pop < cfg.minPopularity);
        else
            CrystalLocked.SetActive(palaceLev < cfg.minLevel);
    }

    /// <summary>
    /// Re-reads the card from UICardDataMgr by onlyId, so the views show its latest state rather
    /// than the object passed to InitData; CurrentView must already be set, as it is once a tab has
    /// been shown.
    /// </summary>
    internal void RefreshPanel()
    {
        card = PureSingleton<UICardDataMgr>.instance.GetCardOnly(card.onlyId);
        infoView.UpdateView(card);
        CurrentView.UpdateView(card);
    }
}
