/*
 * Connects UIFightPanel to country battle events. While the panel observes, Country_CardOnKill
 * calls CardOnKill and Country_OnCreateMyGroup calls OnCreateGroup, and RemoveObserver takes off
 * the same two handlers.
 */
namespace battle
{
    public class UIFightLogic : UIBaseLogic<UIFightPanel>
    {
        protected override void InitPanel()
        {
            panel.AddObserver = () =>
            {
                MessageCenter.AddMessage(EMessage.Country_CardOnKill, panel.CardOnKill);
                MessageCenter.AddMessage(EMessage.Country_OnCreateMyGroup, panel.OnCreateGroup);
            };
            panel.RemoveObserver = () =>
            {
                MessageCenter.RemoveMessage(EMessage.Country_CardOnKill, panel.CardOnKill);
                MessageCenter.RemoveMessage(EMessage.Country_OnCreateMyGroup, panel.OnCreateGroup);
            };
        }
    }
}
