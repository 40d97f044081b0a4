/*
 * Logic for UIHiringTheCorpsPanle; InitPanel wires no handlers at all.
 */
using UnityEngine;
using UIFramework;

public class UIHiringTheCorpsLogic : UIBaseLogic<UIHiringTheCorpsPanle>
{
    public UIHiringTheCorpsLogic()
    {

    }

    #region Init
    protected override void InitPanel()
    {


    }
    #endregion
}
