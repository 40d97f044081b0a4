/*
 * Connects the task panel to MessageCenter. InitPanel gives the panel two delegates. One
 * subscribes five panel handlers to task and mark-change messages. The other removes those same
 * five with matching message ids and type arguments.
 */
using UnityEngine;
/// <summary>
/// 任务界面
/// </summary>
public class UITaskLogic : UIBaseLogic<UITaskPanel>
{
    protected override void InitPanel()
    {
        // 3. 添加回调
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Task_Add_Daily, panel.RefreshData);
            MessageCenter.AddMessage(EMessage.Task_Refresh, panel.RefreshData);
            MessageCenter.AddMessage<int>(EMessage.Task_RefrshItem, panel.RefeshItem);
            MessageCenter.AddMessage<bool>(EMessage.DailyTaskMarkChange, panel.SetDailyMark);
            MessageCenter.AddMessage<bool>(EMessage.CommonTaskMarkChange, panel.SetCommonMark);
        };

        // 4. 移除回调
        panel.RemoveObserver = delegate()
        {
            // Each removal repeats its AddMessage counterpart with the same message, type argument
            // and method. Keep the two lists in step whenever a message is added or changed.
            MessageCenter.RemoveMessage(EMessage.Task_Add_Daily, panel.RefreshData);
            MessageCenter.RemoveMessage(EMessage.Task_Refresh, panel.RefreshData);
            MessageCenter.RemoveMessage<int>(EMessage.Task_RefrshItem, panel.RefeshItem);
            MessageCenter.RemoveMessage<bool>(EMessage.DailyTaskMarkChange, panel.SetDailyMark);
            MessageCenter.RemoveMessage<bool>(EMessage.CommonTaskMarkChange, panel.SetCommonMark);
        };
    }

}
