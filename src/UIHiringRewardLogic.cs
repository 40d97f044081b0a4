/*
 * Logic for the hiring reward panel; InitPanel wires no handlers.
 */
using UnityEngine;
using UIFramework;

public class UIHiringRewardLogic : UIBaseLogic<UIHiringRewardPanel>
{
    public UIHiringRewardLogic()
    {

    }

    #region Init
    protected override void InitPanel()
    {


    }
    #endregion
}
