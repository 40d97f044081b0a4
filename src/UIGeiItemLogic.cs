/*
 * Binds a logic class to UIGetItemPanel; its InitPanel override does nothing.
 */
using UnityEngine;

public class UIGeiItemLogic : UIBaseLogic<UIGetItemPanel>
{
	protected override void InitPanel()
	{
	}
}
