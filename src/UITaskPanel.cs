/*
 * Lists main-city tasks under two tabs. On each tab change it asks UITaskDataMgr for the common or
 * daily tasks, sorts them by claim state and hands them to a looping grid of UITaskItem rows.
 * RefreshData rebuilds the current tab, and RefeshItem redraws a single row by task id.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UITaskPanel : UIFramework.UIBasePanel
{
    UIGroup TaskGroup;

    LoopGrid<UITaskItem, TaskSVo> taskGrid;
    GameObject dailyMark;
    GameObject commonMark;
    UILabel TitleLabel;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        taskGrid = new LoopGrid<UITaskItem, TaskSVo>(GameObjectUtil.FindChildGO(base.transform, "Scroll View/Grid"),"UI_Mission/PART_DailyMission",GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Scroll View"), null, null);
        taskGrid.SetGridMessage(190 , 190 , 1);
        Transform tempTf = transform.Find("TapSelect");

        List<GameObject> goList = new List<GameObject>();
        // Tab buttons are looked up as Guide_Mission_TapBtn1 to N, where N is the child count of
        // TapSelect, so every child must follow that naming.
        for (int i = 1; i <= tempTf.childCount; i++)
        {
            goList.Add(GameObjectUtil.FindChildGO(tempTf, "Guide_Mission_TapBtn" + i));
        }
        TaskGroup = new UIGroup(goList, OnGroupChange, null);

        // The mark on tab 1 is for daily tasks and the one on tab 2 for common tasks, toggled by
        // SetDailyMark and SetCommonMark.
        dailyMark = GameObjectUtil.FindChildGO(base.transform, "TapSelect/Guide_Mission_TapBtn1/Mark");
        commonMark = GameObjectUtil.FindChildGO(base.transform, "TapSelect/Guide_Mission_TapBtn2/Mark");

        TitleLabel = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "BJ/Title/Label");
    }

    private void OnGroupChange(int index)
    {
        // Indices not named in TaskGroupTap leave the list and title unchanged.
        switch ((TaskGroupTap)index)
        {
            case TaskGroupTap.common:
                UpdateList(PureSingleton<UITaskDataMgr>.instance.CommonTasks);
                TitleLabel.text = Language.text("ui_commonTasks");
                break;
            case TaskGroupTap.daily:
                UpdateList(PureSingleton<UITaskDataMgr>.instance.DailyTasks);
                TitleLabel.text = Language.text("ui_dailyTasks");
                break;
        }
    }

    protected override void OnShowPanel()
    {
        // Showing the panel always starts on tab index 0.
        TaskGroup.Change(0);
        MessageCenter.PostMessage(EMessage.InspectTask);
    }

    public void RefreshData()
    {
        // Re-selecting the current tab fetches freshly filtered lists, so removed tasks and state
        // changes appear.
        TaskGroup.Change(TaskGroup.value);
    }

    public void SetDailyMark(bool value)
    {
        dailyMark.SetActive(value);
    }

    public void SetCommonMark(bool value)
    {
        commonMark.SetActive(value);
    }

    public void UpdateList(List<TaskSVo> mTaskList)
    {
        // Claimable tasks (Finsh_Task) go first and claimed ones (Get_Task) last. For example, a
        // in Finsh_Task and b in Get_Task gives -1, which puts a first. List.Sort is not stable,
        // so rows with the same state can come out in any order.
        mTaskList.Sort((a, b) =>
        {
            if (a.state == b.state)
                return 0;
            if (a.state == UITaskNetVo.TaskState.Get_Task||b.state == UITaskNetVo.TaskState.Finsh_Task)
                return 1;
            else if (a.state == UITaskNetVo.TaskState.Finsh_Task || b.state == UITaskNetVo.TaskState.Get_Task)
                return -1;
            return 0;
        });
        taskGrid.ResetData(mTaskList,true);
    }

    public void RefeshItem(int id)
    {
        // Only rows the grid currently holds are searched, and a task not among them is skipped;
        // InspectTask is posted either way.
        var vId = taskGrid.itemList.Find(a=> a.data.taskId == id);
        if(vId != null)
        {
            vId.RefreshItem();
        }
        MessageCenter.PostMessage(EMessage.InspectTask);
    }

    protected override void OnHidePanel()
    {
        // The grid is disposed on every hide, and unused assets are unloaded after the base panel
        // hides.
        if(taskGrid!=null)
            taskGrid.Dispose();
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();  //释放没用的资源
    }
}
