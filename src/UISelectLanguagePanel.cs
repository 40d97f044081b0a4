/*
 * Lists every language config as a selectable row and passes the confirm click to the logic class.
 * Rows are created on demand and reused across showings, and OnSelect tracks the single chosen
 * row.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISelectLanguagePanel : UIFramework.UIBasePanel {

	UISelectLanguageItem onSelect;
	internal UISelectLanguageItem OnSelect {
		get {
			return onSelect;
		}
		// Clears the old row's highlight before storing the new one.
		set {
			if (onSelect != null) {
				onSelect.IsSelect = false;
			}
			onSelect = value;
		}
	}

	public UIEventListener.VoidDelegate OnConfirm;

	List<UISelectLanguageItem> languageList = new List<UISelectLanguageItem> ();

	protected override void InitPanelProperty () {
		m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.None;
		m_PanelProperty.panelType = UIFramework.UIPanelType.First;
	}

	UIGrid grid;
	protected override void OnBindPanelElements () {
		grid = GameObjectUtil.FindChildComponent<UIGrid> (transform, "Panel/Grid");
	}

	protected override void OnShowPanel () {
		List<LanguageTypeCfg> all = BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>.instance.GetAllCfg();

		int allCfgCount = all.Count;

		// The row list only grows: with 0 rows and 3 configs it creates 3, and a later showing
		// with 3 configs creates none.
		for (int i = languageList.Count; i < allCfgCount; i++) {
			CreateLanguageItem ();
		}

		for (int i = 0; i < allCfgCount; i++) {
			languageList[i].UpdateItem(all[i]);
		}

		grid.repositionNow = true;

		// Needs at least one config, because the first row is selected on each showing.
		languageList [0].IsSelect = true;
	}

	GameObject PART_Language;
	void CreateLanguageItem () {
		// The row prefab is loaded once and cached.
		if (PART_Language == null) {
			PART_Language = AssetMgr.LoadUIPrefab ("UI_Login/PART_Language");
		}
		GameObject go = GameObjectUtil.AddChild (grid.gameObject, PART_Language);

		languageList.Add (new UISelectLanguageItem (go, this));
	}

	protected override void AddDelegate () {
		MyEventListener.Get (GameObjectUtil.FindChildGO (transform, "ConfirmBtn")).onClick = OnConfirm;
	}
}
