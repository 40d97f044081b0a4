/*
 * Shows the mercenary hire options. It binds labels and a row of time slots, and on show it
 * defaults to gold. For the chosen money type it loads MercenaryCfg entries into the slots and
 * selects the first. SelectTime, which is also reached through the Selected_Hire_Time message,
 * stores taskId and shows that config's description and commission; the set-out handler sends this
 * taskId with the team ids.
 */
using UnityEngine;
using UIFramework;
using System.Collections.Generic;

public class UIHireCorpsPanel : UIBasePanel {

    #region Normal
    public UIEventListener.VoidDelegate OnSetout;
    public UIEventListener.VoidDelegate OnSelectGold;
    public UIEventListener.VoidDelegate OnSelectDiamonds;

    #endregion

    private UILabel FightForce;
    private UILabel FightTeamNum;
    private GameObject IsCanRenew;
    private UILabel info;
    private UISprite costIcon;
    private UILabel costNum;
    private List<UITimeTpyItem> timeList = new List<UITimeTpyItem>();

    private GameObject selectGold;
    private GameObject selectDiamonds;
    public int taskId;
    public UIToggle CanRenew;

    protected override void InitPanelProperty() {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        FightForce = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/zhanli/Label");
        FightTeamNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/Duiwu/Label");
        // IsCanRenew and CanRenew refer to the same Toggle object: the first shows or hides it and
        // the second reads its value.
        IsCanRenew = GameObjectUtil.FindChildGO(transform, "TimeSelect/Toggle");
        info = GameObjectUtil.FindChildComponent<UILabel>(transform, "Inanout/Output/Label");
        costIcon = GameObjectUtil.FindChildComponent<UISprite>(transform, "Inanout/Commission/jinbi");
        costNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Inanout/Commission/jinbi/Label");
        Transform t = transform.Find("TimeSelect/Grid");
        // Slots are found by name, TimeTpys1 up to the grid's child count, so every child must
        // follow that naming.
        for (int i = 1; i <= t.childCount; i++)
        {
            timeList.Add(new UITimeTpyItem(GameObjectUtil.FindChildGO(t, "TimeTpys" + i)));
        }
        selectGold = GameObjectUtil.FindChildGO(transform, "ChoiceTpys/HireTpy1/Selected");
        selectDiamonds = GameObjectUtil.FindChildGO(transform, "ChoiceTpys/HireTpy2/Selected");
        CanRenew = GameObjectUtil.FindChildComponent<UIToggle>(transform, "TimeSelect/Toggle");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "GoBtn")).onClick = OnSetout;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChoiceTpys/HireTpy1")).onClick = OnSelectGold;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChoiceTpys/HireTpy2")).onClick = OnSelectDiamonds;
    }

    protected override void OnShowPanel()
    {
        FightForce.text = PureSingleton<UIHireCorpsDataMgr>.instance.FightForce;
        FightTeamNum.text = PureSingleton<UIHireCorpsDataMgr>.instance.FightTeamNum;
        SelectType(MoneyType.Gold);

    }

    public void SelectType(MoneyType type)
    {
        IsCanRenew.SetActive(type == MoneyType.Diamonds);
        costIcon.spriteName = type == MoneyType.Diamonds ? UIIconUtil.GetMoneyIcon(MoneyType.Diamonds) : UIIconUtil.GetMoneyIcon(MoneyType.Gold);
        
        selectGold.SetActive(type == MoneyType.Gold);
        selectDiamonds.SetActive(type == MoneyType.Diamonds);

        // The config list must hold at least as many entries as there are slots, since slot i
        // takes t[i].id.
        List<MercenaryCfg> t = BaseCfgHelper<MercenaryCfgHelper,MercenaryCfg>.instance.GetByType((int)type);
        for (int i = 0; i < timeList.Count; i++)
        {
            timeList[i].UpdateItem(t[i].id);
        }
        timeList.ForEach(a => { a.SelectedItem(false); });
        timeList[0].SelectedItem(true);
        // Renewal is on by default, and its toggle is visible, only for diamonds.
        CanRenew.value = type == MoneyType.Diamonds;
        // Assumes each type owns a block of timeList.Count ids starting at 1; for example, 3 slots
        // and (int)type 2 give 1 + 1 * 3 = 4. SelectTime then needs this id to match one of the
        // slot ids just loaded.
        taskId = 1 + ((int)type - 1) * timeList.Count;
        SelectTime(taskId);
    }

    public void SelectTime(int id)
    {
        taskId = id;
        MercenaryCfg t = BaseCfgHelper<MercenaryCfgHelper, MercenaryCfg>.instance.GetCfg(id);
        info.text = t.Des;
        costNum.text = t.Commission.ToString();
        timeList.ForEach(a => { a.SelectedItem(false); });
        // The id must belong to a slot, since the Find result is used without a null check.
        timeList.Find(a => a.id == id).SelectedItem(true);
    }

    public void RefreshPanle()
    {
       
    }
}
