/*
 * One row of the language list. It swaps its Selected and Normal children, reports itself to the
 * parent panel when chosen, and keeps the config it shows for the confirm step.
 */
using UnityEngine;

public class UISelectLanguageItem {
	UISelectLanguagePanel parent;

	internal LanguageTypeCfg CurCfg;

	GameObject Selected;
	UILabel Label;
	GameObject Normal;

	public UISelectLanguageItem (GameObject go, UISelectLanguagePanel parent) {
		this.parent = parent;
		Selected = GameObjectUtil.FindChild (go, "Selected");
		Normal = GameObjectUtil.FindChild (go, "Normal");
		Label = GameObjectUtil.FindChildComponent<UILabel> (go, "Label");

		MyEventListener.Get (go).onClick = g => {
			// Clicking the chosen row does nothing; sending it through the parent's setter would
			// first clear this same row.
			if (!IsSelect) {
				IsSelect = true;
			}
		};
	}

	internal bool IsSelect {
		get {
			return Selected.activeSelf;
		}
		set {
			Selected.SetActive(value);
			Normal.SetActive(!value);
			// Registering with the parent clears the previous selection, which leaves one selected
			// row.
			if (value) {
				parent.OnSelect = this;
			}
		}
	}

	internal void UpdateItem (LanguageTypeCfg languageTypeCfg) {
		CurCfg = languageTypeCfg;
		Label.text = languageTypeCfg.Description;
	}
}
