/*
 * While the panel is shown, listens for group-get messages and asks the panel to spawn one
 * floating number per actor in the group-get list. Bursts are spaced at least 1000 serviceTime
 * units apart.
 */
using UnityEngine;
using battle;

public class UISourceNumLogic : UIBaseLogic<UISourceNumPanel>
{
    private long lastShowTime;
    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<ItemData>(EMessage.When_Group_Get, OnGourpGet);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<ItemData>(EMessage.When_Group_Get, OnGourpGet);
        };
        
    }

    private void OnGourpGet(ItemData data)
    {
        var list = HBattleActorMgr.instance.GetGroupGetList();
        if (list.Count == 0)
        {
            return;
        }
        //播效果的delay时间 策划需求
        long delay = 0;
        // Example: a last burst at 5000 and now 5400 give a delay of 600 and a lastShowTime of
        // 6000, so this burst lands 1000 after the previous one. A gap of 1000 or more shows at
        // once.
        if (lastShowTime == 0 || TimerManager.serviceTime - lastShowTime >= 1000)
        {
            lastShowTime = TimerManager.serviceTime;
        }
        else
        {
            delay = lastShowTime - TimerManager.serviceTime + 1000;
            lastShowTime = TimerManager.serviceTime + delay;
        }
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            panel.CreateSourceNum(list[i], data, count, (int)delay);
        }
    }
}
