/*
 * Wires the discount activity panel: the buy button starts an SDK payment for the configured order
 * id, and the panel hides once the activity reward is marked as received.
 */
using UnityEngine;

/// <summary>
/// 优惠活动界面
/// </summary>
public class UIDiscountActivityLogic : UIBaseLogic<UIDiscountActivityPanel>
{
    protected override void InitPanel()
    {
        panel.OnBuyGif = go =>
            {
                SDK.Pay(panel.ramActivityCfg.orderId);
            };
		panel.AddObserver = ()=>{
			MessageCenter.AddMessage(EMessage.Get_DisActRam_Data, CheckPanel);
		};
    }

	/// <summary>
	/// Runs on every Get_DisActRam_Data post, and hides only when isGetReward is true.
	/// </summary>
	private void CheckPanel(){
		if (PureSingleton<UIDiscountActivityDataMgr>.instance.randomActivityItem.isGetReward) {
			Hide ();
		}
	}
}
