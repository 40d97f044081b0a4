/*
 * Shows the PvP battle record list. UIFightingLogPanel owns a LoopGrid of UIFightingLogItem rows
 * and refills it from PKBattleDataMgr.recordsData.records when the panel is shown, or when
 * UIFightingLogLogic relays the PKLogic_Refresh message. Each refill sorts the records newest
 * first, hands them to the grid and marks every stored record as read. A row picks its icon, its
 * reward labels and its revenge button from the record's type, outcome and revenge state, and that
 * button sends a revenge request for the record's enemy.
 */
using System;
using System.Collections.Generic;
using battle;
using UIFramework;
using UnityEngine;

public class UIFightingLogItem : GridPartItem<PKBattleNetVo.PkRecordVo>,IDispose
{
    private UISprite type;

    private UILabel name;

    private UILabel time;

    private UILabel gold;

    private UILabel exp;

    private UILabel populairty;

    private GameObject RevengeBtn;

    private UILabel RevengeBtnLabel;

    private PKBattleNetVo.PkRecordVo data;

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        type = GameObjectUtil.FindChildComponent<UISprite>(go.transform, "LogType");
        name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "EnemyName");
        time = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Time");
        gold = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "RewardGrid/Gold/Label");
        exp = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "RewardGrid/EXP/Label");
        populairty = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "RewardGrid/Popularity/Label");
        RevengeBtn = GameObjectUtil.FindChildGO(go.transform, "revengeBtn");
        RevengeBtnLabel = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "revengeBtn/Label");

        // The handler reads the data field when the click happens, so it acts on whichever record
        // UpdateItem bound last.
        MyEventListener.Get(RevengeBtn).onClick = g =>
        {
            PKBattleRequest.Revenge(data.enemyInfo.playerId);
        };
    }

    public override void UpdateItem(PKBattleNetVo.PkRecordVo vo)
    {
        data = vo;
        // Any record type other than Attack gets the defense icon.
        type.spriteName = vo.recordType == PKBattleNetVo.RecordType.Attack ? "图标-攻击" : "图标-防御";
        name.text = Language.text(vo.enemyInfo.name);
        // The date and the time are both converted from vo.time and joined with two spaces.
        time.text = TimerUtils.ToDateTime(vo.time).ToShortDateString() + "  " +TimerUtils.ToDateTime(vo.time).ToLongTimeString();
        // Defense branch: a won defense lost nothing, so every reward shows "+0" and there is
        // nothing to revenge. A lost defense shows the plundered amounts exactly as stored, with
        // no added sign.
        if (vo.recordType == PKBattleNetVo.RecordType.Defense)
        {
            if (vo.isWinner)
            {
                RevengeBtn.SetActive(false);
                gold.text = "+0";
                exp.text = "+0";
                populairty.text = "+0";
            }
            else
            {
                RevengeBtn.SetActive(true);
                gold.text = vo.plunderGold.ToString();
                exp.text = vo.plunderExp.ToString();
                populairty.text = vo.getHonor.ToString();
                // Once a revenge has been attempted, the button is grayed and its label reports
                // the result. Otherwise ColorUtil.Colour is applied, because the row object may
                // have shown a grayed record earlier.
                if (vo.isSevenge)
                {
                    ColorUtil.Gray(RevengeBtn, true);
                    if (vo.isSevengeWin)
                    {
                        RevengeBtnLabel.text = Language.text("ui_revenge_win");
                    }
                    else
                    {
                        RevengeBtnLabel.text = Language.text("ui_revenge_lose");
                    }
                }
                else
                {
                    ColorUtil.Colour(RevengeBtn);
                    RevengeBtnLabel.text = Language.text("ui_revenge");
                }
            }
        }
        // Attack branch: a win prefixes each amount with "+" (plunderGold 500 shows "+500"), and a
        // loss shows the raw values. A record of neither type keeps whatever reward texts the row
        // last had.
        if (vo.recordType == PKBattleNetVo.RecordType.Attack)
        {
            RevengeBtn.SetActive(false);
            if (vo.isWinner)
            {
                gold.text = "+" + vo.plunderGold;
                exp.text = "+" + vo.plunderExp;
                populairty.text = "+" + vo.getHonor;
            }
            else
            {
                gold.text = vo.plunderGold.ToString();
                exp.text = vo.plunderExp.ToString();
                populairty.text = vo.getHonor.ToString();
            }
        }


    }

    public void Dispose()
    {
      
    }
}

public class UIFightingLogLogic : UIBaseLogic<UIFightingLogPanel>
{
    protected override void InitPanel()
    {
        // RefreshPanel is added and removed as the same method group, so the subscription and the
        // removal match.
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.PKLogic_Refresh, panel.RefreshPanel);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.PKLogic_Refresh, panel.RefreshPanel);
        };
    }

  
}

public class UIFightingLogPanel : UIBasePanel
{
    
    private LoopGrid<UIFightingLogItem, battle.PKBattleNetVo.PkRecordVo> fightingLogGrid;
    public void RefreshPanel()
    {
        UpdateList( PureSingleton<PKBattleDataMgr>.instance.recordsData.records);
    }
    

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        // Rows are built from the UI_Fight/PART_FightingLog prefab under the scroll view's Grid
        // child. parentPanel is set straight after construction, before OnShowPanel makes any
        // ResetData call.
        fightingLogGrid = new LoopGrid<UIFightingLogItem, PKBattleNetVo.PkRecordVo>(
            GameObjectUtil.FindChildGO(transform, "Scroll View/Grid"),
            "UI_Fight/PART_FightingLog",
            GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Scroll View"),
            null, null);
               fightingLogGrid.parentPanel = this;
        fightingLogGrid.SetGridMessage(155, 165, 1);
    }
    
    protected override void OnShowPanel()
    {
        UpdateList( PureSingleton<battle.PKBattleDataMgr>.instance.recordsData.records);
    }


    /// <summary>
    /// Sort works on the caller's list, so both callers reorder the data manager's own records
    /// list.
    /// </summary>
    public void UpdateList(List<PKBattleNetVo.PkRecordVo> mList)
    {
        // Sorts the record list in place, descending by time; equal times compare equal.
        mList.Sort((a,b)=>b.time.CompareTo(a.time));
        fightingLogGrid.ResetData(mList);
        // The read flags are set on the stored records, not on mList; the two are the same list
        // when the call comes from RefreshPanel or OnShowPanel.
        PureSingleton<PKBattleDataMgr>.instance.recordsData.records.ForEach(a => a.IsRead = true);
    }
    
    protected override void OnHidePanel()
    {
        
    }
}
