/*
 * Logic for the rule panel; InitPanel wires no handlers.
 */
using UnityEngine;
using UIFramework;

public class UIHireCorpsRuleLogic : UIBaseLogic<UIHireCorpsRulePanel>
{
    public UIHireCorpsRuleLogic() {}
    #region Init
    protected override void InitPanel()
    {


    }
    #endregion
}
