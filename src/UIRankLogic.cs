/*
 * Subscribes the rank panel's UpdateList to Rank_Data_Update while it observes, so each broadcast
 * response or cleared list reaches it.
 */
using UIFramework;

public class UIRankLogic : UIBaseLogic<UIRankPanel>
{

    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<RankNetVo.RankSVo>(EMessage.Rank_Data_Update, panel.UpdateList);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<RankNetVo.RankSVo>(EMessage.Rank_Data_Update, panel.UpdateList);
        };
    }
}
