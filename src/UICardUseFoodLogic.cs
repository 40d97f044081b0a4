/*
 * Adds no handlers; the use-food panel gets no button or message wiring here.
 */
using UnityEngine;

public class UICardUseFoodLogic : UIBaseLogic<UICardUseFoodPanel>
{
    protected override void InitPanel()
    {

    }
}
