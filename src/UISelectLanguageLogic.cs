/// <summary>
/// Confirm handler: with a row chosen, it saves that row's config id as the language setting, hides
/// this panel and opens the server login panel; otherwise it does nothing.
/// </summary>
public class UISelectLanguageLogic : UIBaseLogic<UISelectLanguagePanel> {
	protected override void InitPanel () {
		panel.OnConfirm = g => {
			if (panel.OnSelect == null) {
				return;
			}
			
			SettingData.setting.langulage = panel.OnSelect.CurCfg.id;
			SettingData.SaveUserSetting();

			MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.SelectLanguage);
			MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.LoginServer);
		};
	}
}
