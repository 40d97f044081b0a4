/*
 * Logic for the get-card panel; its InitPanel adds no handlers.
 */
using UIFramework;
using UnityEngine;
using SynoLio.Square;

public class UIGetCardLogic : UIBaseLogic<UIGetCardPanel>
{
    protected override void InitPanel()
    {
        
    }
}
