/*
 * Renders one main-city task row in the task grid. UpdateItem fills the title, description and
 * reward from the task's config, and RefreshItem sets the progress text and claim button from the
 * live TaskSVo. Clicking the accept button sends a finish request only while the task is in
 * Finsh_Task.
 */
using UnityEngine;

public class UITaskItem : GridPartItem<TaskSVo>, IDispose
{
    internal TaskSVo data;

    UIButton TaskIcon;
    UISprite TaskIcon_Spt;
    UILabel TaskTitle;
    UILabel TaskValue;
    UILabel TaskSai;
    UIBagItem TaskReward = new UIBagItem();
    UICardItem cardItem = new UICardItem();
    UILabel getState;

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        TaskIcon = GameObjectUtil.FindChild(go, "AcceptBtn").GetComponent<UIButton>();
        TaskIcon.state = UIButtonColor.State.Normal;
        TaskIcon_Spt = TaskIcon.GetComponent<UISprite>();
        TaskTitle = GameObjectUtil.FindChild(go, "MissionName").GetComponent<UILabel>();
        TaskValue = GameObjectUtil.FindChild(go, "Label").GetComponent<UILabel>();
        TaskSai = GameObjectUtil.FindChild(go, "MissionSai").GetComponent<UILabel>();
        getState = GameObjectUtil.FindChild(go, "AcceptBtn/Label").GetComponent<UILabel>();
        Transform transform = GameObjectUtil.FindChildTF(go, "RewardGrid");
        
        TaskReward = new UIBagItem(GameObjectUtil.FindChildGO(transform, "PART_Item"));
        cardItem = new UICardItem(GameObjectUtil.FindChildGO(transform, "PART_Card"));
        // The handler reads data at click time, so it acts on whichever task the row last showed.
        MyEventListener.Get(GameObjectUtil.FindChild(go, "AcceptBtn")).onClick = (tempgo) =>
        {
            if (data.state == UITaskNetVo.TaskState.Finsh_Task)
            {
                UITaskRequest.FinshMission(data.taskId);
            }
        };
    }

    public override void UpdateItem(TaskSVo item)
    {
        data = item;
        // Reading the DailyTaskCfg property here loads the config, which the following lines rely
        // on because they read the cached dailyTaskCfg field directly.
        TaskTitle.text = item.DailyTaskCfg.Name;
        TaskSai.text = item.DailyTaskCfg.Des;
        //item or card
        TaskReward.go.SetActive(item.dailyTaskCfg.item != null);
        cardItem.go.SetActive(item.dailyTaskCfg.card != null);
        if (item.dailyTaskCfg.item != null)
        {
            TaskReward.UpdateItem(item.dailyTaskCfg.item);
        }
        if (item.dailyTaskCfg.card != null)
        {
            cardItem.UpdateItem(item.dailyTaskCfg.card);
        }

        RefreshItem();
    }

    public override void RefreshItem()
    {
        // Progress text passes currValue and the config's args to the ui_slash string.
        TaskValue.text = Language.text("ui_slash",data.currValue,data.DailyTaskCfg.args);
        // The button is enabled only while the reward is claimable; claimed tasks get the
        // already-got label on it.
        if (data.state == UITaskNetVo.TaskState.Finsh_Task)
        {
            TaskIcon.enabled = true;
            TaskIcon_Spt.spriteName = TaskIcon.normalSprite;
        }
        else
        {
            TaskIcon.enabled = false;
            TaskIcon_Spt.spriteName = TaskIcon.disabledSprite;
        }
        if (data.state == UITaskNetVo.TaskState.Get_Task)
        {
            getState.text = Language.text("UI_Get_Aleady");
        }
        else
        {
            getState.text = Language.text("ui_mail_Get");
        }

    }

    public void Dispose()
    {
        data = null;
    }
}
