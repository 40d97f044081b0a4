/*
 * Lists the queue of assisting players for an attack, using the attack-ranks object cached by the
 * principality data manager. Every refresh re-reads that cached object and marks a row kickable
 * only when the local player's guid equals the queue's playrId. It also clears isLookCityInfo on
 * every row, resets the grid, and shows the count against the configured maximum.
 */
using UnityEngine;
using System;
using UIFramework;

public class UICityAttTeamPanel : UIBasePanel
{
    UIPrincipalityNetVo.CheckRanksSVo data;
    public UICityAttTeamPanel()
    { }
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }


    LoopGrid<UICityTeamItem, UIPrincipalityNetVo.DefenseVo> teamGrid;
    UILabel num;
    protected override void OnBindPanelElements()
    {
        num = GameObjectUtil.FindChildComponent<UILabel>(transform, "zhushou/Label");
        teamGrid = new LoopGrid<UICityTeamItem, UIPrincipalityNetVo.DefenseVo>(
            GameObjectUtil.FindChildGO(transform, "Panel/Grid"),
            "UI_Principality/PART_CityTeam",
             GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));
        teamGrid.SetGridMessage(100f, 115, 1);
    }

    protected override void OnShowPanel()
    {
        RefreshPanel();
    }


    public void RefreshPanel()
    {
        data = PureSingleton<UIPrincipalityDataMgr>.instance.AttackRanksVo;
        data.ranksList.ForEach((UIPrincipalityNetVo.DefenseVo a) => { a.isCanKickOut = PlayerData.playerVo.guid == data.playrId; });
        data.ranksList.ForEach((UIPrincipalityNetVo.DefenseVo a) => { a.isLookCityInfo = false; });
        // The grid gets the same list the data manager holds, so rows removed there by a kick
        // appear removed here on the next RefreshPanel.
        teamGrid.ResetData(data.ranksList, true);
        num.text = Language.text("UI_GGCT_attack", data.ranksList.Count, WorldRule.country_city_CallAttack_max_num);
    }
}
