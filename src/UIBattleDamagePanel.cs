/*
 * A fixed panel with no background that adds one damage-number prefab as a child for each DamageVo
 * it receives and passes the value to that item.
 */
using UIFramework;
using battle;

public class UIBattleDamagePanel:UIBasePanel  {

	protected override void InitPanelProperty ()
	{
		m_PanelProperty.panelType  = UIFramework.UIPanelType.Fixed;
		m_PanelProperty.bgMode = UIPanelBgMode.None;
	}
	protected override void OnBindPanelElements()
	{
		gameObject.name = "UIBattleDamagePanel";
	}

	public void CreateDamage (DamageVo damageVo)
	{
		var effect= HBattleResCache.LoadUIPrefab("UI_Fight/PART_Damage");
		UIDamageItem item = GameObjectUtil.AddChild (gameObject, effect).GetComponent<UIDamageItem> ();
		item.SetDamage (damageVo);
	}

}
