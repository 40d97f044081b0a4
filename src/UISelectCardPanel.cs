/*
 * Main city panel that shows one card's picture, name and four stats, with a button that opens the
 * full card view. InitData takes the card. RefreshView reloads it from the card data manager when
 * cards change. CheckPosition shifts the anchor.
 */
using UnityEngine;
using UIFramework;
public class UISelectCardPanel : UIBasePanel {

	public UIEventListener.VoidDelegate OnTakeLook;
	internal CardVo card;
	Transform Anchor;
	UICardItem cardItem;
	UILabel CardName;
	UILabel HPValue, ATKValue, DEFValue,MTKValue;
	protected override void InitPanelProperty ()
	{
		m_PanelProperty.bgMode = UIPanelBgMode.None;
		m_PanelProperty.panelType = UIPanelType.MainCity;
	}
	protected override void OnBindPanelElements ()
	{
		cardItem = new UICardItem(GameObjectUtil.FindChildGO (transform, "Anchor/jindu/PART_Card"));
		CardName = GameObjectUtil.FindChildComponent<UILabel>(transform,"Anchor/jindu/Label");
		HPValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Anchor/PopCardData/HP/Value");
		ATKValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Anchor/PopCardData/ATK/Value");
		DEFValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Anchor/PopCardData/DEF/Value");
		MTKValue = GameObjectUtil.FindChildComponent<UILabel>(transform, "Anchor/PopCardData/MTK/Value");
		Anchor = transform.Find ("Anchor");
	}
	protected override void AddDelegate ()
	{
		// Copies whatever delegate OnTakeLook holds at this moment, so a later change to that
		// field does not reach the button.
		MyEventListener.Get (GameObjectUtil.FindChildGO (transform, "Anchor/ChakanBtn")).onClick = OnTakeLook;
	}
	public override void InitData (object par)
	{
		// Anything that is not a CardVo, including null, becomes null and causes UpdateView to
		// hide the panel.
		card = par as CardVo;
		UpdateView ();
	}
	void UpdateView () {
		if (card == null) {
			MessageCenter.PostMessage(EMessage.Hide_View, ID);
			return;
		}
		cardItem.UpdateItem(card);
		
		CardName.text = card.CardCfg.Name;
		
		HPValue.text = card.HP.ToString();
		ATKValue.text = card.ATK.ToString();
		DEFValue.text = card.DEF.ToString();
		MTKValue.text = card.MTK.ToString();
		CheckPosition();
	}
	public void RefreshView () {
		if (card == null)
			return;
		
		// Reloads the card by onlyId so the stats reflect the changed card. If the lookup returns
		// null, UpdateView hides the panel.
		card = PureSingleton<UICardDataMgr>.instance.GetCardOnly (card.onlyId);
		UpdateView ();
	}
	// 洞房互动里位置需要偏移
	public void CheckPosition () {
		if (PureSingleton<UICaveBattleDatMgr>.instance.caveBattleVo != null) {
			Anchor.localPosition = Vector3.up * 72f;
		} else {
			Anchor.localPosition = Vector3.zero;
		}
	}
}
