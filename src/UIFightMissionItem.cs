/*
 * One row of the battle-task grid, shown for either a monster task or a cave task. Binding caches
 * the child widgets and creates one UIBagItem per child of RewardGrid. UpdateItem fills the icon,
 * name and reward slots from the task's config, then RefreshItem colors the accept button: normal
 * when the task is Unclaimed and gray otherwise. Clicking accept on an Unclaimed task stores it in
 * UITaskDataMgr and picks the battle type. If a battle of that kind already exists it shows a tip;
 * otherwise it opens team setup.
 */
using System.Collections.Generic;
using UnityEngine;
using battle;

public class UIFightMissionItem : GridPartItem<UITaskNetVo.BattleTaskVo>, IDispose
{
    internal UITaskNetVo.BattleTaskVo data;
    private UISprite MissionIcon;
    private UILabel MissionName;
    private UIButton AcceptBtn;
    private UISprite AcceptBtn_Spt;

    private UILabel GetButtonName;
    private List<UIBagItem> RewardList = new List<UIBagItem>();



    public UIFightMissionItem()
    { }

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        MissionIcon = GameObjectUtil.FindChildComponent<UISprite>(go, "MissionIcon");
        MissionName = GameObjectUtil.FindChildComponent<UILabel>(go, "MissionName");
        AcceptBtn = GameObjectUtil.FindChildComponent<UIButton>(go, "AcceptBtn");
        AcceptBtn_Spt = AcceptBtn.GetComponent<UISprite>();
        GetButtonName = GameObjectUtil.FindChildComponent<UILabel>(go, "AcceptBtn/Label");
        Transform tf = GameObjectUtil.FindChildTF(go, "RewardGrid");
        // Slots are looked up by the names PART_Item0, PART_Item1 and so on, one per child of
        // RewardGrid, so the children must be named in that sequence.
        for (int i = 0; i < tf.childCount; i++)
        {
          RewardList.Add(new UIBagItem(GameObjectUtil.FindChildGO(tf, "PART_Item" + i)));
        }
        MyEventListener.Get(GameObjectUtil.FindChild(go, "AcceptBtn")).onClick = g =>
           {
               // Clicks on tasks in any other status do nothing.
               if (data.status != UITaskNetVo.MonsterTaskState.Unclaimed)
                   return;
               // The task and battle type are stored before the duplicate-battle check, so they
               // remain set even when the check stops the click.
               PureSingleton<UITaskDataMgr>.instance.taskVo = data;
               if (data.type == UITaskNetVo.BattleTaskType.MonsterTask)
               {
                   BattleTeamMgr.instance.battleType = GameType.BattleType.MonsterTaskBattle;
                   // If a monster task battle record already exists, the error tip is shown and
                   // team setup does not open.
                   if(MonsterTaskBattleDataMgr.instance.monsterBattle != null)
                   {
                       NetResultCode.TipResult(EResultCode.error_has_same_battle);
                       return;
                   }
               }
               else if(data.type == UITaskNetVo.BattleTaskType.CaveTask)
               {
                   BattleTeamMgr.instance.battleType = GameType.BattleType.CaveTaskBattle;
                   // Same rule for cave tasks, checked against the cave battle record.
                   if (UICaveBattleDatMgr.instance.caveBattleVo != null)
                   {
                       NetResultCode.TipResult(EResultCode.error_has_same_battle);
                       return;
                   }
               }
               BattleTeamMgr.instance.taskID = data.taskId;
               // Team setup is opened with the chosen battle type as its argument.
               MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.SetTeam, BattleTeamMgr.instance.battleType);
               
           };

    }

    public override void UpdateItem(UITaskNetVo.BattleTaskVo itemData)
    {
        data = itemData;
        if (itemData.type == UITaskNetVo.BattleTaskType.MonsterTask)
        {
            MissionIcon.spriteName = itemData.TaskCfg.icon;
            MissionName.text = itemData.TaskCfg.Name;
            // Slots are filled with items first, then cards, and the rest are hidden. Example: 4
            // slots, 2 items and 1 card give item, item, card, hidden. The card index is i -
            // itemCount, so slot 2 takes card 0.
            int rewardCount = RewardList.Count;
            // A null reward list counts as zero entries.
            int itemCount = itemData.TaskCfg.RewardItem == null ? 0 : itemData.TaskCfg.RewardItem.Count;
            int cardCount = itemData.TaskCfg.RewardCard == null ? 0 : itemData.TaskCfg.RewardCard.Count;
            for(int i = 0; i< rewardCount; i++)
            {
                if (i < itemCount)
                {
                    RewardList[i].UpdateItem(itemData.TaskCfg.RewardItem[i]);
                }
                else if (i < itemCount + cardCount)
                {
                    RewardList[i].UpdateCard(itemData.TaskCfg.RewardCard[i - itemCount]);
                }
                else
                {
                    RewardList[i].go.SetActive(false);
                }
            }
        }
        else if(itemData.type == UITaskNetVo.BattleTaskType.CaveTask)
        {
            MissionIcon.spriteName = itemData.CaveTaskCfg.icon;
            MissionName.text = itemData.CaveTaskCfg.Name;
            int rewardCount = RewardList.Count;
            int itemCount = itemData.CaveTaskCfg.RewardItem == null ? 0 : itemData.CaveTaskCfg.RewardItem.Count;
            int cardCount = itemData.CaveTaskCfg.RewardCard == null ? 0 : itemData.CaveTaskCfg.RewardCard.Count;
            for (int i = 0; i < rewardCount; i++)
            {
                if (i < itemCount)
                {
                    RewardList[i].UpdateItem(itemData.CaveTaskCfg.RewardItem[i]);
                }
                else if (i < itemCount + cardCount)
                {
                    RewardList[i].UpdateCard(itemData.CaveTaskCfg.RewardCard[i - itemCount]);
                }
                else
                {
                    RewardList[i].go.SetActive(false);
                }
            }
        }
        // Tasks of any other type leave the icon, name and slots as they were, and only the button
        // is recolored.
        RefreshItem();
    }
    /// <summary>
    /// Called by UpdateItem and by the panel's OnRefreshItem when a task's state changes.
    /// </summary>
    public override void RefreshItem()
    {
        if (data.status == UITaskNetVo.MonsterTaskState.Unclaimed)
        {
            ColorUtil.Colour(AcceptBtn.gameObject);
        }
        else
        {
            ColorUtil.Gray(AcceptBtn.gameObject, true);
        }
    }

    public void Dispose()
    {
        data = null;
        // After Dispose the slot list is empty, so a later UpdateItem fills no reward slots.
        RewardList.Clear();
    }
}
