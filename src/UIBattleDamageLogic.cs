/*
 * Subscribes the damage panel's CreateDamage to Battle_Add_Damage messages while observed, and
 * removes that subscription on teardown.
 */
using UIFramework;
using battle;
public class UIBattleDamageLogic : UIBaseLogic<UIBattleDamagePanel>{
	protected override void InitPanel ()
	{
		panel.AddObserver =delegate {
			MessageCenter.AddMessage<DamageVo>( EMessage.Battle_Add_Damage,panel.CreateDamage);
		};
		panel.DestroyObserver =delegate {
			MessageCenter.RemoveMessage<DamageVo>( EMessage.Battle_Add_Damage,panel.CreateDamage);
		};
		}
}
