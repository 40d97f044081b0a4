/*
 * Battle-task screen. A recycling grid of UIFightMissionItem rows is filled from UITaskDataMgr's
 * BattleTask list on show and on RefreshTask. OnRefreshItem recolors only the rows whose taskId
 * matches, without rebuilding the grid.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

/// <summary>
/// 讨伐任务
/// </summary>
public class UIFightMissionPanel : UIBasePanel
{
    LoopGrid<UIFightMissionItem, UITaskNetVo.BattleTaskVo> taskList;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.First;
    }
    protected override void OnBindPanelElements()
    {
        taskList = new LoopGrid<UIFightMissionItem, UITaskNetVo.BattleTaskVo>(GameObjectUtil.FindChildGO(this.transform, "TaskView/Grid"), "UI_Mission/PART_FightMission", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "TaskView"));
        taskList.SetGridMessage(155, 190, 1);
        
    }
    protected override void OnShowPanel()
    {
        taskList.ResetData(PureSingleton<UITaskDataMgr>.instance.BattleTask,true);
       
    }
    internal void RefreshTask()
    {
        taskList.ResetData(PureSingleton<UITaskDataMgr>.instance.BattleTask, true);
    }
    internal void OnRefreshItem(int taskID)
    {
        // Every row with that task id is refreshed; if none matches, nothing happens.
        List<UIFightMissionItem> items = taskList.itemList.FindAll(a => a.data.taskId == taskID);
        items.ForEach(a => a.RefreshItem());
    }
}
