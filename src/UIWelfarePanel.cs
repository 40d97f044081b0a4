/*
 * Drives a tabbed welfare window with eight sections: online rewards, daily sign-in, month and
 * supreme cards, seven-day novice rewards, cumulative top-up and spend, and two festival
 * activities. OnBindPanelElements looks up every widget and builds one UIGroup over the eight tab
 * buttons, with OnTapClick and OnGroupChange as its callbacks. OnTapClick only sends a request for
 * the chosen section. The public Refresh* methods switch the group to a section's index, and
 * OnGroupChange then hides everything and shows that one section from the data held in
 * UIWelfareDatMgr. Six loop grids share one scroll view and grid, so HideAll empties them all
 * before any one is filled.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UIFramework;
using UnityEngine;

public class UIWelfarePanel : UIBasePanel
{
    /// <summary>
    /// Server time is read once in OnBindPanelElements and not updated afterwards, so the sign
    /// grid's start position uses the moment the panel was bound.
    /// </summary>
    private DateTime server;

    /// <summary>
    /// One entry per child of the seven-day reward grid, in PART_Item1..PART_ItemN order;
    /// NoviceSeven fills these slots by index.
    /// </summary>
    private List<UIBagItem> NoviceItemList = new List<UIBagItem>();

    /// <summary>
    /// The eight tab buttons; index i holds PART_WelfareTapBtn(i+1) and equals the UIWelfareType
    /// value the tab stands for.
    /// </summary>
    private List<GameObject> goList = new List<GameObject>();

    /// <summary>
    /// Each tab's mark object, at the same index as goList; internal, so other code in the assembly
    /// can reach the same GameObjects.
    /// </summary>
    internal List<GameObject> marks = new List<GameObject>();

    private List<UILabel> names = new List<UILabel>();

    private List<UITexture> icons = new List<UITexture>();

    /// <summary>
    /// Card info last passed to CardShow, kept so the card state shown on screen can be read again
    /// later.
    /// </summary>
    public UIWelfareNetVo.GetCardInfoSVo cardVo;

    /// <summary>
    /// Click handlers are public fields for outside code to set; AddDelegate copies their values
    /// into the listeners at the time it runs, so assigning one of these later does not change what
    /// the button calls.
    /// </summary>
    public UIEventListener.VoidDelegate OnMonth;

    public UIEventListener.VoidDelegate OnSuper;

    public UIEventListener.VoidDelegate OnBoaxiang1;

    public UIEventListener.VoidDelegate OnBoaxiang2;

    public UIEventListener.VoidDelegate OnBaoxiang3;

    public UIEventListener.VoidDelegate OnNovice;

    public UIEventListener.VoidDelegate OnBuyMonth;

    public UIEventListener.VoidDelegate OnBuySuper;

    private GameObject Cenpar;

    private GameObject Time;

    private UILabel time;

    private UILabel activeDir;

    private GameObject Sign;

    private UILabel cumulativeSign;

    private UISprite baoxiang1;

    private GameObject baoxiang1Fx;

    private UISprite baoxiang2;

    private GameObject baoxiang2Fx;

    private UISprite baoxiang3;

    private GameObject baoxiang3Fx;

    private GameObject MonthCard;

    private GameObject SupremeCard;

    private UIButton MonthGetBtn;

    private UIButton SuperGetBtn;

    private UILabel MonthNum;

    private UILabel SupermeNum;

    private UISprite MonthGetState;

    private UISprite SuperGetState;

    private UILabel MonthJindu;

    private UILabel SupermeJindu;

    private GameObject MonthRecharge;

    private GameObject SuperRecharge;

    private UILabel MonthRechargeNum;

    private UILabel SuperRechargeNum;

    private GameObject Novice;

    private UILabel NoviceDays;

    public UIButton NoviceBtn;

    private UISprite NovciceGet_Spr;

    /// <summary>
    /// All six grids are built on the same "Scroll View/Grid" object and scroll view, each with its
    /// own item type and prefab; only one of them should hold data at a time.
    /// </summary>
    private LoopGrid<UIOnlineItem, UIWelfareNetVo.OnlineInfoVo> onlineGrid;

    private LoopGrid<UISignItem, UIWelfareNetVo.SignInfoVo> signGrid;

    private LoopGrid<UISevenItem, UIWelfareNetVo.SignInfoVo> sevenGrid;

    private LoopGrid<UICumulativeItem, UIWelfareNetVo.CumulativeInfoVo> topupGrid;

    private LoopGrid<UIFestivalOneItem, int> oneGrid;

    private LoopGrid<UIFestivalTwoItem, UIWelfareNetVo.FestivalTwoInfoVo> twoGrid;

    private UIGrid tapGrid;

    private Transform parent;

    /// <summary>
    /// Currently selected section; set from InitData before showing and overwritten by
    /// OnGroupChange on every switch.
    /// </summary>
    private UIWelfareType type;

    private UIGroup group;

    /// <summary>
    /// Reward rows for the three cumulative sign-in chests, looked up in ToTaiQianDao and read by
    /// the press handlers.
    /// </summary>
    private SignNumRewardCfg signNumCfg1;

    private SignNumRewardCfg signNumCfg2;

    private SignNumRewardCfg signNumCfg3;

    /// <summary>
    /// Preview data for each chest, built on the first press and reused on later presses.
    /// </summary>
    private PreviewData previewData1;

    private PreviewData previewData2;

    private PreviewData previewData3;

    protected override void InitPanelProperty()
    {
        // The background is opaque and takes no events.
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        // Taken before any section is shown, because the sign section positions its grid from this
        // value.
        this.server = TimerUtils.GetServerTime();
        this.Cenpar = GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar");
        this.Time = GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar/Time");
        this.time = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar/Time/Label");
        this.activeDir = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar/HDInfor");
        this.Sign = GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign");
        this.cumulativeSign = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Time/Label");
        this.baoxiang1 = GameObjectUtil.FindChildComponent<UISprite>(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang1/BX_he");
        this.baoxiang1Fx = GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang1/FX");
        this.baoxiang2 = GameObjectUtil.FindChildComponent<UISprite>(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang2/BX_he");
        this.baoxiang2Fx = GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang2/FX");
        this.baoxiang3 = GameObjectUtil.FindChildComponent<UISprite>(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang3/BX_he");
        this.baoxiang3Fx = GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang3/FX");
        this.MonthCard = GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard1");
        this.SupremeCard = GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard2");
        this.MonthGetBtn = GameObjectUtil.FindChildComponent<UIButton>(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard1/Bottom2");
        this.SuperGetBtn = GameObjectUtil.FindChildComponent<UIButton>(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard2/Bottom2");
        this.MonthNum = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard1/Bottom2/CostNum");
        this.SupermeNum = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard2/Bottom2/CostNum");
        // The state sprite lives on the same object as the claim button, so CardShow can gray it
        // or restore the button's normal sprite.
        this.MonthGetState = this.MonthGetBtn.GetComponent<UISprite>();
        this.SuperGetState = this.SuperGetBtn.GetComponent<UISprite>();
        this.MonthJindu = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard1/Jindu");
        this.SupermeJindu = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard2/Jindu");
        this.MonthRecharge = GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard1/Bottom");
        this.SuperRecharge = GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard2/Bottom");
        this.MonthRechargeNum = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard1/Bottom/Label");
        this.SuperRechargeNum = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard2/Bottom/Label");
        this.Novice = GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_7Day");
        this.NoviceDays = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_7Day/Time/Label");
        this.parent = base.transform.Find("CenterView/CenterPanel/PART_WelfreCenpar_7Day/Grid");
        // The loop runs from 1 to childCount and looks up each child by name, so the children must
        // be named PART_Item1 up to PART_Item{childCount}; with four children the names are
        // PART_Item1 to PART_Item4.
        for (int i = 1; i <= this.parent.childCount; i++)
        {
            this.NoviceItemList.Add(new UIBagItem(GameObjectUtil.FindChildGO(this.parent, "PART_Item" + i)));
        }
        this.NoviceBtn = GameObjectUtil.FindChildComponent<UIButton>(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_7Day/Bottom");
        this.NovciceGet_Spr = this.NoviceBtn.GetComponent<UISprite>();
        this.tapGrid = GameObjectUtil.FindChildComponent<UIGrid>(base.transform, "TapSelect/TapGrid");
        // Exactly eight tabs are expected; goList, marks, names and icons are filled in step, so
        // index j-1 in each list belongs to the same button.
        for (int j = 1; j <= 8; j++)
        {
            this.goList.Add(base.transform.Find("TapSelect/TapGrid/PART_WelfareTapBtn" + j).gameObject);
            this.marks.Add(GameObjectUtil.FindChild(this.goList[j - 1], "Mark"));
            this.names.Add(GameObjectUtil.FindChildComponent<UILabel>(this.goList[j - 1], "Label"));
            this.icons.Add(GameObjectUtil.FindChildComponent<UITexture>(this.goList[j - 1], "welfareIcon"));
        }
        // The group gets OnGroupChange as its change handler and OnTapClick as its click handler.
        this.group = new UIGroup(this.goList, OnGroupChange, OnTapClick);
        // Every grid uses a 145 by 145 cell in one column; the sign and seven-day grids share a
        // prefab, and the top-up, spend and both festival grids share another.
        this.onlineGrid = new LoopGrid<UIOnlineItem, UIWelfareNetVo.OnlineInfoVo>(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid"), "UI_welfare/PART_WelfreTask_online", GameObjectUtil.FindChildComponent<UIScrollView>(base.transform, "Scroll View"));
        this.onlineGrid.parentPanel = this;
        this.onlineGrid.SetGridMessage(145f, 145f, 1);
        this.signGrid = new LoopGrid<UISignItem, UIWelfareNetVo.SignInfoVo>(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid"), "UI_welfare/PART_WelfreTask_Sign", GameObjectUtil.FindChildComponent<UIScrollView>(base.transform, "Scroll View"));
        this.signGrid.parentPanel = this;
        this.signGrid.SetGridMessage(145f, 145f, 1);
        this.sevenGrid = new LoopGrid<UISevenItem, UIWelfareNetVo.SignInfoVo>(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid"), "UI_welfare/PART_WelfreTask_Sign", GameObjectUtil.FindChildComponent<UIScrollView>(base.transform, "Scroll View"));
        this.sevenGrid.parentPanel = this;
        this.sevenGrid.SetGridMessage(145f, 145f, 1);
        this.topupGrid = new LoopGrid<UICumulativeItem, UIWelfareNetVo.CumulativeInfoVo>(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid"), "UI_welfare/PART_WelfreTask", GameObjectUtil.FindChildComponent<UIScrollView>(base.transform, "Scroll View"));
        this.topupGrid.parentPanel = this;
        this.topupGrid.SetGridMessage(145f, 145f, 1);
        this.oneGrid = new LoopGrid<UIFestivalOneItem, int>(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid"), "UI_welfare/PART_WelfreTask", GameObjectUtil.FindChildComponent<UIScrollView>(base.transform, "Scroll View"));
        this.oneGrid.parentPanel = this;
        this.oneGrid.SetGridMessage(145f, 145f, 1);
        this.twoGrid = new LoopGrid<UIFestivalTwoItem, UIWelfareNetVo.FestivalTwoInfoVo>(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid"), "UI_welfare/PART_WelfreTask", GameObjectUtil.FindChildComponent<UIScrollView>(base.transform, "Scroll View"));
        this.twoGrid.parentPanel = this;
        this.twoGrid.SetGridMessage(145f, 145f, 1);
        // Kept after all grids and widgets are assigned, because OnGroupChange and HideAll touch
        // every grid and section object.
        this.group.Change(0);
    }

    public override void InitData(object par)
    {
        // par must be a boxed UIWelfareType (or the same boxed type), otherwise the unboxing cast
        // throws; the stored value picks the first tab in OnShowPanel.
        this.type = (UIWelfareType)par;
    }

    protected override void AddDelegate()
    {
        // Month and supreme "Bottom2" objects are the claim buttons; the "Bottom" objects wired
        // below are the buy buttons shown when a card is not owned.
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard1/Bottom2")).onClick = OnMonth;
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard2/Bottom2")).onClick = OnSuper;

        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang1")).onClick = OnBoaxiang1;
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang2")).onClick = OnBoaxiang2;
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang3")).onClick = OnBaoxiang3;
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_7Day/Bottom")).onClick = OnNovice;

        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard1/Bottom")).onClick = OnBuyMonth;
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid/PART_WelfreTask_BuyCard2/Bottom")).onClick = OnBuySuper;
    }

    protected override void OnShowPanel()
    {
        // Marks are cleared before the red point check runs, so the visible marks come from that
        // check.
        UpdateMarks();
        // Config ids 1 to 8 map to tabs 0 to 7; a missing id shows a dialog and returns early, so
        // the tab selection and RefreshPanel are skipped for that showing.
        for (int i = 0; i < 8; i++)
        {
            WelfareCfg cfg = BaseCfgHelper<WelfareCfgHelper, WelfareCfg>.instance.GetCfg(i + 1);

            if (cfg == null)
            {
                UIDialog.Show("WelfareCfg Is Null,ID is " + (i + 1));

                return;
            }
            names[i].text = cfg.Name;
            icons[i].mainTexture = AssetMgr.LoadIcon(cfg.icon);
        }

        // The tab index is the enum value, so the section passed to InitData opens first.
        group.Change((int)type);

        RefreshPanel();
    }

    private void UpdateMarks()
    {
        for (int i = 0; i < marks.Count; i++)
        {
            marks[i].SetActive(false);
        }

        RedPointManager.instance.CheckWelfareAll();
    }

    public void RefreshPanel()
    {
        // The novice tab is visible only while the character is at most seven days old; for
        // example creatDays 7 shows it and 8 hides it.
        goList[5].SetActive(PlayerData.playerVo.creatDays <= 7);
        // Tabs 0, 1 and 2 are never hidden here; the others depend on the open flags in the data
        // manager's allState.
        goList[3].SetActive(UIWelfareDatMgr.instance.allState.isOpenTopUp);
        goList[4].SetActive(UIWelfareDatMgr.instance.allState.isOpenCost);
        goList[6].SetActive(UIWelfareDatMgr.instance.allState.isOpenFestOne);
        goList[7].SetActive(UIWelfareDatMgr.instance.allState.isOpenFestTwo);
        // Repositioning closes the gaps left by hidden tabs.
        tapGrid.Reposition();
    }

    /// <summary>
    /// Each Refresh*Panel method selects the tab whose index matches its section.
    /// </summary>
    public void RefreshOnlinePanel()
    {
        group.Change(0);
    }

    public void RefreshSignPanel()
    {
        group.Change(1);
    }

    public void RefreshCardPanel()
    {
        group.Change(2);
    }

    public void RefreshNovicePanel()
    {
        group.Change(5);
    }

    /// <summary>
    /// Chooses tab 3 for a top-up record and tab 4 for a spend record; any other type leaves the
    /// selection unchanged.
    /// </summary>
    public void RefreshTpoUpPanel()
    {
        if (UIWelfareDatMgr.instance.cumativeVo.type == CumulativeType.TopUp)
        {
            group.Change(3);
        }
        else if (UIWelfareDatMgr.instance.cumativeVo.type == CumulativeType.Cost)
        {
            group.Change(4);
        }
    }

    public void RefreshActiveOne()
    {
        group.Change(6);
    }

    public void RefreshActiveTwo()
    {
        group.Change(7);
    }

    /// <summary>
    /// Marks a single online reward as claimed in place and redraws only that item; the next time
    /// the online section opens, the claimed entry is dropped from the list.
    /// </summary>
    public void RefreshOnlineItem(int id)
    {
        UIOnlineItem item = this.onlineGrid.itemList.Find((UIOnlineItem a) => a.data.rewardId == id);
        if (item != null)
        {
            item.data.isGet = true; item.RefreshItem();
        }
    }

    /// <summary>
    /// Each tab click only sends the request for its section and every branch returns false; the
    /// top-up tab asks with 1 and the spend tab with 2.
    /// </summary>
    private bool OnTapClick(int index)
    {
        switch ((UIWelfareType)index)
        {
            case UIWelfareType.Online:
                UIWelfareRequest.GetOnlineInfo();
                return false;
            case UIWelfareType.Sign:
                UIWelfareRequest.GetSignInfo();
                return false;
            case UIWelfareType.BuyCard:
                UIWelfareRequest.GetCardInfo();
                return false;
            case UIWelfareType.Seven:
                UIWelfareRequest.GetNoviceInfo();
                return false;
            case UIWelfareType.Tapup:
                UIWelfareRequest.GetCumulativeInfo(1);
                return false;
            case UIWelfareType.Cost:
                UIWelfareRequest.GetCumulativeInfo(2);
                return false;
            case UIWelfareType.Active1:
                UIWelfareRequest.GetFestivalOneInfo();
                return false;
            case UIWelfareType.Active2:
                UIWelfareRequest.GetFestivalTwoInfo();
                return false;
        }
        return false;
    }

    private void OnGroupChange(int value)
    {
        // type is set before HideAll runs, which is what lets HideAll keep the festival-one grid
        // when switching to that section.
        type = (UIWelfareType)value;
        HideAll();
        switch (type)
        {
            case UIWelfareType.Online:
                Cenpar.SetActive(true);
                Time.SetActive(false);
                activeDir.text = BaseCfgHelper<WelfareCfgHelper, WelfareCfg>.instance.GetCfg(1).Des;
                // Claimed entries are removed from the data manager's own list, not just from the
                // view, before it fills the grid.
                UIWelfareDatMgr.instance.onlineVo.RemoveAll(a => a.isGet == true);
                this.onlineGrid.ResetData(UIWelfareDatMgr.instance.onlineVo);
                // Asks for online info every 60000 ms (once a minute) while this section is shown;
                // HideAll removes the handler on every switch, so there is at most one such loop
                // from this panel.
                TimerBaseManager<TimerManager>.instance.DoLoop(60000, new Handler(this.RequestOnlineInfo));
                break;
            case UIWelfareType.Sign:
                Sign.SetActive(true);
                signGrid.ResetData(UIWelfareDatMgr.instance.signVo.signList);
                // Scrolls to today's entry but no further than three days before month end; on the
                // 30th of a 31-day month this gives min(29, 28) = 28, on the 5th it gives 4.
                signGrid.GotoIndex(Mathf.Min(server.Day - 1, DateTime.DaysInMonth(server.Year, server.Month) - 3));
                cumulativeSign.text = Language.text("ui_sign_cumulative", UIWelfareDatMgr.instance.signVo.totalNum);
                ToTaiQianDao();
                break;
            case UIWelfareType.BuyCard:
                Cenpar.SetActive(true);
                Time.SetActive(false);
                activeDir.text = BaseCfgHelper<WelfareCfgHelper, WelfareCfg>.instance.GetCfg(3).Des;
                MonthCard.SetActive(true);
                SupremeCard.SetActive(true);
                // Reads the card info from the data manager; the cardVo field is only updated
                // inside CardShow.
                CardShow(UIWelfareDatMgr.instance.cardVo);
                break;
            case UIWelfareType.Seven:
                Novice.SetActive(true);
                sevenGrid.ResetData(UIWelfareDatMgr.instance.noviceVo.NoviceList);
                NoviceSeven(UIWelfareDatMgr.instance.noviceVo);
                break;
            case UIWelfareType.Tapup:
                Cenpar.SetActive(true);
                Time.SetActive(true);
                activeDir.text = BaseCfgHelper<WelfareCfgHelper, WelfareCfg>.instance.GetCfg(4).Des;
                // The time label is set only when the stored record is a top-up record in stage 1
                // or 2; otherwise it keeps its earlier text while still visible.
                if (UIWelfareDatMgr.instance.cumativeVo.type == CumulativeType.TopUp)
                {
                    if (UIWelfareDatMgr.instance.cumativeVo.stage == 1)
                    {
                        time.text = WorldRule.welfare_topup_1_start_time + "---" + WorldRule.welfare_topup_1_end_time;
                    }
                    else if (UIWelfareDatMgr.instance.cumativeVo.stage == 2)
                    {
                        time.text = WorldRule.welfare_topup_2_start_time + "---" + WorldRule.welfare_topup_2_end_time;
                    }
                }
                // Claimed top-up rows are dropped from the shared list before the grid is filled.
                UIWelfareDatMgr.instance.cumativeVo.infoVo.RemoveAll(a => a.isGet == true);
                this.topupGrid.ResetData(UIWelfareDatMgr.instance.cumativeVo.infoVo, true);
                break;
            case UIWelfareType.Cost:
                Cenpar.SetActive(true);
                Time.SetActive(true);
                activeDir.text = BaseCfgHelper<WelfareCfgHelper, WelfareCfg>.instance.GetCfg(5).Des;
                // The spend section reuses topupGrid and the same record, and shows the spend
                // window only when the record is of the spend type.
                if (UIWelfareDatMgr.instance.cumativeVo.type == CumulativeType.Cost)
                {
                    if (UIWelfareDatMgr.instance.cumativeVo.stage == 1)
                    {
                        time.text = WorldRule.welfare_cost_1_start_time + "---" + WorldRule.welfare_cost_1_end_time;
                    }
                    else if (UIWelfareDatMgr.instance.cumativeVo.stage == 2)
                    {
                        time.text = WorldRule.welfare_cost_2_start_time + "---" + WorldRule.welfare_cost_2_end_time;
                    }
                }
                UIWelfareDatMgr.instance.cumativeVo.infoVo.RemoveAll(a => a.isGet == true);
                this.topupGrid.ResetData(UIWelfareDatMgr.instance.cumativeVo.infoVo, true);
                break;
            case UIWelfareType.Active1:
                Cenpar.SetActive(true);
                Time.SetActive(true);
                activeDir.text = BaseCfgHelper<WelfareCfgHelper, WelfareCfg>.instance.GetCfg(7).Des;
                // This grid's data is a list of ints from the exchange list.
                oneGrid.ResetData(UIWelfareDatMgr.instance.oneVo.exchangeList); 
                time.text = WorldRule.welfare_festvial_1_start_time + "---" + WorldRule.welfare_festvial_1_end_time;
                break;
            case UIWelfareType.Active2:
                Cenpar.SetActive(true);
                Time.SetActive(true);
                activeDir.text = BaseCfgHelper<WelfareCfgHelper, WelfareCfg>.instance.GetCfg(8).Des;
                time.text = WorldRule.welfare_festvial_2_start_time + "---" + WorldRule.welfare_festvial_2_end_time;
                // The second festival drops rows already bought, not rows already claimed.
                UIWelfareDatMgr.instance.twoVo.infoVo.RemoveAll(a => a.isBuy == true);
                twoGrid.ResetData(UIWelfareDatMgr.instance.twoVo.infoVo);
                break;
        }
    }

    /// <summary>
    /// Puts the panel in a blank state: every section object off, every chest effect off, every
    /// grid emptied and the online polling stopped, so the section shown next is the only one
    /// filling the shared grid.
    /// </summary>
    public void HideAll()
    {
        Sign.SetActive(false);
        Cenpar.SetActive(false);
        MonthCard.SetActive(false);
        SupremeCard.SetActive(false);
        Novice.SetActive(false);
        baoxiang1Fx.SetActive(false);
        baoxiang2Fx.SetActive(false);
        baoxiang3Fx.SetActive(false);
        // When the section now selected is festival one, its grid is left as it is, since
        // OnGroupChange fills it right after.
        if (type != UIWelfareType.Active1)
        {
            oneGrid.ResetData(null);
        }
        signGrid.ResetData(null);
        onlineGrid.ResetData(null);
        sevenGrid.ResetData(null);
        topupGrid.ResetData(null);
        twoGrid.ResetData(null);

        TimerBaseManager<TimerManager>.instance.RemoveHandler(RequestOnlineInfo);
    }

    public void RequestOnlineInfo()
    {
        UIWelfareRequest.GetOnlineInfo();
    }

    /// <summary>
    /// Refills the festival-one grid from the current exchange list with false as the second
    /// argument and no removal step.
    /// </summary>
    public void RefreshGetFestivalOne()
    {
        oneGrid.ResetData(UIWelfareDatMgr.instance.oneVo.exchangeList, false);
    }

    /// <summary>
    /// Each chest starts with the same base sprite; a chest turns claimable once totalNum reaches
    /// its day threshold. With a threshold of 7 and totalNum 8, the chest shows the claimed sprite
    /// if its entry is marked got, or else the claimable sprite with its effect on.
    /// </summary>
    public void ToTaiQianDao()
    {
        baoxiang1.spriteName = "商城-宝箱-钻石";
        baoxiang2.spriteName = "商城-宝箱-钻石";
        baoxiang3.spriteName = "商城-宝箱-钻石";
        // The three thresholds come from WorldRule and pick the config rows whose ids are matched
        // against the server's cumulative entries.
        signNumCfg1 = BaseCfgHelper<SignNumRewardCfgHelper, SignNumRewardCfg>.instance.GetByDays(WorldRule.welfare_days_reward1);
        signNumCfg2 = BaseCfgHelper<SignNumRewardCfgHelper, SignNumRewardCfg>.instance.GetByDays(WorldRule.welfare_days_reward2);
        signNumCfg3 = BaseCfgHelper<SignNumRewardCfgHelper, SignNumRewardCfg>.instance.GetByDays(WorldRule.welfare_days_reward3);

        // Effects are only switched on here; HideAll turns all three off before each section
        // change, so they match the latest data.
        if (UIWelfareDatMgr.instance.signVo.totalNum >= WorldRule.welfare_days_reward1)
        {
            UIWelfareNetVo.TotalQianDaoInfoVo info = UIWelfareDatMgr.instance.signVo.totalQianDaoInfoVos.Find(a1 => a1.id == signNumCfg1.id);
        
            if (info.isGet)
            {
                baoxiang1.spriteName = "商城-宝箱-钻石3";
            }
            else
            {
                baoxiang1.spriteName = "商城-宝箱-钻石2";
                baoxiang1Fx.SetActive(true);
            }
        }
        if (UIWelfareDatMgr.instance.signVo.totalNum >= WorldRule.welfare_days_reward2)
        {
            UIWelfareNetVo.TotalQianDaoInfoVo info = UIWelfareDatMgr.instance.signVo.totalQianDaoInfoVos.Find(a2 => a2.id == signNumCfg2.id);
            if (info.isGet)
            {
                baoxiang2.spriteName = "商城-宝箱-钻石3";
            }
            else
            {
                baoxiang2.spriteName = "商城-宝箱-钻石2";
                baoxiang2Fx.SetActive(true);
            }
        }
        if (UIWelfareDatMgr.instance.signVo.totalNum >= WorldRule.welfare_days_reward3)
        {
            UIWelfareNetVo.TotalQianDaoInfoVo info = UIWelfareDatMgr.instance.signVo.totalQianDaoInfoVos.Find(a3 => a3.id == signNumCfg3.id);
            if (info.isGet)
            {
                baoxiang3.spriteName = "商城-宝箱-钻石3";
            }
            else
            {
                baoxiang3.spriteName = "商城-宝箱-钻石2";
                baoxiang3Fx.SetActive(true);
            }
        }

        // A 300 ms delay press opens a reward preview while the chest is held and hides it on
        // release.
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang1")).AddDelayPress(_onPress1, 300);
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang2")).AddDelayPress(_onPress2, 300);
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "CenterView/CenterPanel/PART_WelfreCenpar_Sign/Grid/baoxiang3")).AddDelayPress(_onPress3, 300);
    }

    /// <summary>
    /// The preview is built on the first press from the chest's reward and the pressed object's
    /// position, then reused, so it keeps that reward and position for later presses.
    /// </summary>
    void _onPress1(GameObject go, bool isPress)
    {
        if (null == previewData1)
        {
            previewData1 = new PreviewData(signNumCfg1.RewardItem, go.transform.UIPosition());
        }
        if (null != previewData1)
        {
            if (isPress)
            {
                // Open and hide go through MessageCenter with the reward preview panel's id, not a
                // direct call.
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.RewardPreview, previewData1);
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.RewardPreview);
            }
        }
    }
    void _onPress2(GameObject go, bool isPress)
    {
        if (null == previewData2)
        {
            previewData2 = new PreviewData(signNumCfg2.RewardItem, go.transform.UIPosition());
        }
        if (null != previewData2)
        {
            if (isPress)
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.RewardPreview, previewData2);
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.RewardPreview);
            }
        }
    }
    void _onPress3(GameObject go, bool isPress)
    {
        if (null == previewData3)
        {
            previewData3 = new PreviewData(signNumCfg3.RewardItem, go.transform.UIPosition());
        }
        if (null != previewData3)
        {
            if (isPress)
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.RewardPreview, previewData3);
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.RewardPreview);
            }
        }
    }

    /// <summary>
    /// For each card, an owned card shows its claim button and progress, and an unowned card shows
    /// the buy area instead.
    /// </summary>
    public void CardShow(UIWelfareNetVo.GetCardInfoSVo vo)
    {
        cardVo = vo;
        if (vo.isBuyMonth)
        {
            MonthRecharge.SetActive(false);
            MonthGetBtn.gameObject.SetActive(true);
            MonthJindu.gameObject.SetActive(true);
            // Month progress is shown against a fixed 30, for example day 12 of the card as 12
            // against 30.
            MonthJindu.text = Language.text("ui_slash", vo.currMonthDay, 30);
            MonthNum.text = WorldRule.welfare_month_card_once_get.ToString();
            if (vo.isGetMonthReward)
            {
                // Once today's month reward is claimed the button is disabled and given the gray
                // sprite; otherwise it gets its normal sprite.
                MonthGetBtn.enabled = false;
                MonthGetState.spriteName = "按钮-灰色按钮";
            }
            else
            {
                MonthGetState.spriteName = MonthGetBtn.normalSprite;
            }
        }
        else
        {
            MonthRecharge.SetActive(true);
            MonthGetBtn.gameObject.SetActive(false);
            MonthJindu.gameObject.SetActive(false);
            MonthRechargeNum.text = Language.text("ui_monthcard_num");
        }
        if (vo.isBuySupreme)
        {
            SuperRecharge.SetActive(false);
            SuperGetBtn.gameObject.SetActive(true);
            SupermeJindu.gameObject.SetActive(true);
            // Supreme progress compares claimed levels with reached levels; with currGetLevel 3
            // and currLevel 5 the button stays active, and at 5 and 5 it is disabled and grayed.
            SupermeJindu.text = Language.text("ui_slash", vo.currGetLevel, vo.currLevel);
            SupermeNum.text = WorldRule.welfare_superme_card_once_get.ToString();
            if (vo.currGetLevel >= vo.currLevel)
            {
                SuperGetBtn.enabled = false;
                SuperGetState.spriteName = "按钮-灰色按钮";
            }
            else
            {
                SuperGetState.spriteName = SuperGetBtn.normalSprite;
            }
        }
        else
        {
            SuperRecharge.SetActive(true);
            SuperGetBtn.gameObject.SetActive(false);
            SupermeJindu.gameObject.SetActive(false);
            SuperRechargeNum.text = Language.text("ui_supercard_num");
        }
    }

    public void NoviceSeven(UIWelfareNetVo.GetNoviceInfoSVo vo)
    {
        NoviceDays.text = Language.text("ui_novice_days", vo.signNum);
        // Reward slots are filled in order from one drop group; an entry with an itemId is shown
        // as an item, an entry with only a cardId as a card.
        List<DropOutCfg> dropOutCfgList = BaseCfgHelper<DropOutCfgHelper, DropOutCfg>.instance.GetByGroup(WorldRule.welfare_novice_reward);
        for (int i = 0; i < NoviceItemList.Count; i++)
        {
            if (dropOutCfgList.Count > i)
            {
                if (dropOutCfgList[i].itemId != 0)
                {
                    NoviceItemList[i].UpdateItem(dropOutCfgList[i]);
                }
                else if (dropOutCfgList[i].cardId != 0)
                {
                    NoviceItemList[i].UpdateCard(dropOutCfgList[i].cardId);
                }
            }
            else
            {
                // Slots past the end of the drop list are hidden, for example slots 6 and 7 when
                // the group has five entries.
                NoviceItemList[i].go.SetActive(false);
            }
        }

        // The claim button is colored only after seven sign-ins with the reward not yet taken;
        // signNum 7 and isGetContinuity false gives color, signNum 6 gives gray.
        if (vo.signNum >= 7 && !vo.isGetContinuity)
        {
            ColorUtil.Colour(NoviceBtn.gameObject);
        }
        else
        {
            ColorUtil.Gray(NoviceBtn.gameObject);
        }
    }

    protected override void OnHidePanel()
    {
        // Only the online grid is disposed here.
        if (onlineGrid != null)
        {
            onlineGrid.Dispose();
        }

        Resources.UnloadUnusedAssets();

        // Stops the once-a-minute online request so it does not keep running while the panel is
        // hidden.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(RequestOnlineInfo);
    }
}
