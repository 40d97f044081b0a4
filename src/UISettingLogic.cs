/*
 * Wires the settings panel: quitting saves user settings and hides the Setting view, the user
 * view's binding and logout buttons act on the account, and level, icon and language messages
 * refresh that user view while it observes.
 */
using UIFramework;

public class UISettingLogic : UIBaseLogic<UISettingPanel>
{
    protected override void InitPanel()
    {
        panel.OnQuit = (UnityEngine.GameObject g) =>
        {
            // Settings are saved before the view is hidden.
            SettingData.SaveUserSetting();
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Setting);
        };

        panel.userView.OnBinding = (UnityEngine.GameObject g) =>
         {
             // Unlike the bind button in UISetLogic, any account that is not a visitor always
             // opens the question view.
             if (PlayerData.accountVo.visitor)
                 MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CreateAccount, UIAccountCreatePanelType.Bind);
             else
                 MessageCenter.PostMessage(EMessage.Open_View, EPanelID.AccountQuestion);
         };

        panel.userView.OnQuitGame = (UnityEngine.GameObject g) =>
         {
             UILoginMgr.Logout();
         };

        panel.AddObserver = () =>
        {
            // Each subscription below is removed by the matching line in RemoveObserver, so the
            // two lists must change together.
            MessageCenter.AddMessage(EMessage.Level_Refresh, panel.userView.RefreshLevel);
            MessageCenter.AddMessage(EMessage.Setting_ChangeIcon, panel.userView.RefreshPlayerIcon);
            MessageCenter.AddMessage(EMessage.Language_OnChange, panel.userView.LanguageOnChange);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Level_Refresh, panel.userView.RefreshLevel);
            MessageCenter.RemoveMessage(EMessage.Setting_ChangeIcon, panel.userView.RefreshPlayerIcon);
            MessageCenter.RemoveMessage(EMessage.Language_OnChange, panel.userView.LanguageOnChange);
        };

    }
}
