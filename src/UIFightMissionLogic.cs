/*
 * Subscribes the battle-task panel to two messages while it observes. A list refresh rebuilds the
 * whole grid, and a task-id message recolors the matching rows. Remove mirrors add with the same
 * handlers.
 */
using UnityEngine;


/// <summary>
/// 讨伐任务
/// </summary>
public class UIFightMissionLogic : UIBaseLogic<UIFightMissionPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Task_MonsterList_Refresh, panel.RefreshTask);
            MessageCenter.AddMessage<int>(EMessage.Task_Monster_OnTake, panel.OnRefreshItem);
        };
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Task_MonsterList_Refresh, panel.RefreshTask);
            MessageCenter.RemoveMessage<int>(EMessage.Task_Monster_OnTake, panel.OnRefreshItem);
        };
    }
}
