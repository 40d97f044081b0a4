//----------
//洞窟任务战斗界面逻辑协议
//----------

using UnityEngine;

/// <summary>
/// Subscribes the cave mission panel to card-death, monster-death and card-creation messages.
/// RemoveObserver must list the same handler references as AddObserver, or the handlers stay
/// registered after removal.
/// </summary>
public class UICaveBattleLogic : UIBaseLogic<UICaveMissionPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage<int>(EMessage.CaveMission_Card_Dead, panel.RemoveCard);
            MessageCenter.AddMessage<int>(EMessage.CaveMission_Monster_Dead, panel.RemoveMonster);
            MessageCenter.AddMessage<CardVo>(EMessage.CaveMission_CreateCard, panel.CreateCardRole);
        };

        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage<int>(EMessage.CaveMission_Card_Dead, panel.RemoveCard);
            MessageCenter.RemoveMessage<int>(EMessage.CaveMission_Monster_Dead, panel.RemoveMonster);
            MessageCenter.RemoveMessage<CardVo>(EMessage.CaveMission_CreateCard, panel.CreateCardRole);
        };

    }
}
