/*
 * Wires UIHireCorpsPanel. The gold and diamond choices call SelectType, and set-out sends the
 * stored team ids with the panel's taskId and renew toggle. The observers subscribe SelectTime to
 * Selected_Hire_Time messages.
 */
using UnityEngine;
using UIFramework;

public class UIHireCorpsLogic : UIBaseLogic<UIHireCorpsPanel>
{
    public UIHireCorpsLogic()
    {
    }
    #region Init
    protected override void InitPanel()
    {
        panel.OnSelectGold = (GameObject g) => { panel.SelectType(MoneyType.Gold); };
        panel.OnSelectDiamonds = (GameObject g) => { panel.SelectType(MoneyType.Diamonds); };
        panel.OnSetout= (GameObject g) => {
            UIHireCorpsRequest.BattleMercenary(PureSingleton<UIHireCorpsDataMgr>.instance.CurrentTeamTempIDs, panel.taskId, panel.CanRenew.value);
        };
        // Add and remove use the same panel.SelectTime delegate so that the subscription can be
        // undone.
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<int>(EMessage.Selected_Hire_Time, panel.SelectTime);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<int>(EMessage.Selected_Hire_Time, panel.SelectTime);
        };

    }
    #endregion
}
