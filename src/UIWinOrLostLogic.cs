/*
 * Logic class for the win-or-lose panel; InitPanel registers no callbacks.
 */
using UIFramework;
using UnityEngine;


public class UIWinOrLostLogic : UIBaseLogic<UIWinOrLostPanel>
{
    protected override void InitPanel()
    {
        
    }
}
