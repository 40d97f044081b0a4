/*
 * Dispatches account-related server replies by command code. Each branch parses the JSON into its
 * reply type and checks the result code. On failure it shows the standard tip and stops; on
 * success it updates player data and posts UI messages. Login is the branch with real routing: it
 * either sends a new account to role creation or stores the existing player and continues game
 * start-up.
 */
using LitJson;

public class UIAccountReception : NetBaseReception<UIAccountReception>, INetReception
{
    public UIAccountReception()
        : base()
    {

    }

    /// <summary>
    /// Only json is read. clientJson is received but unused here.
    /// </summary>
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting overlay is hidden before any parsing, so it closes even for failures and for
        // command codes that no case matches.
        UIWaiting.Hide();
        switch ((EAccountCmd)mCmd)
        {
            case EAccountCmd.Login:
                UILoginAccountSVo loginVo = Util.ToObject<UILoginAccountSVo>(json);
                if (loginVo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(loginVo.result);
                    return;
                }
                // User settings are saved as soon as login succeeds, before the reply is stored in
                // PlayerData.
                SettingData.SaveUserSetting();
                OutLog.Log("登陆成功---");
                PureSingleton<PlayerData>.instance.SetAccountVo(loginVo);
                // A missing playerBaseSVo means the account has no role yet. The login, server and
                // notice panels are closed and role creation starts instead of the normal
                // start-up.
                if (loginVo.playerBaseSVo == null)
                {
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.LoginServer);
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.LoginAccount);
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.LoginNotice);
                    UIRoleRequest.CreateRole();
                }
                else
                {
                    // An existing role is stored before AccountSuccess so that later start-up
                    // steps can read it.
                    PureSingleton<PlayerData>.instance.SetPlayerBaseVo(loginVo.playerBaseSVo);
                    GameInitRequest.AccountSuccess();
                }
                break;
            case EAccountCmd.BIND_QUESTION:
                UILoginBindQuestionSVo bindQuestionVo = Util.ToObject<UILoginBindQuestionSVo>(json);
                if (bindQuestionVo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(bindQuestionVo.result);
                    return;
                }
                TDGAUtil.OnRecordTalkingData(bindQuestionVo);
                // Clearing unbindQuestion before posting Setting_AccountQuestion lets listeners
                // see the account as already bound.
                PlayerData.accountVo.unbindQuestion = false;
                UIDialog.Show("ui_set_success");
                MessageCenter.PostMessage(EMessage.Setting_AccountQuestion);
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.AccountQuestion);
                break;
            case EAccountCmd.CHANG_PASSWORD:
                UILoginChangePasswordSVo changePasswordVo = Util.ToObject<UILoginChangePasswordSVo>(json);
                if (changePasswordVo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(changePasswordVo.result);
                    return;
                }
                UIDialog.Show("ui_change_success");
                break;
            case EAccountCmd.BIND_ACCOUNT:
                UILoginBindAccountSVo bindAccountVo = Util.ToObject<UILoginBindAccountSVo>(json);
                if (bindAccountVo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(bindAccountVo.result);
                    return;
                }
                TDGAUtil.OnRecordTalkingData(bindAccountVo);
                UIDialog.Show("ui_bind_success");
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.CreateAccount);
                // After a successful bind the account no longer counts as a visitor, and
                // PlayVo_OnBindID is posted after the flag changes so listeners read the new
                // value.
                PlayerData.accountVo.visitor = false;
                MessageCenter.PostMessage(EMessage.PlayVo_OnBindID);
                break;
            case EAccountCmd.LOGIN_OUT:
                CommonResult logoutVo = Util.ToObject<CommonResult>(json);
                if (logoutVo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(logoutVo.result);
                    return;
                }
                // A successful logout reply forces the client back to the logged-out state.
                UILoginMgr.CompelLogout();
                break;
            case EAccountCmd.SET_LANGUAGE:
                CommonResult languageVo = Util.ToObject<CommonResult>(json);
                if (languageVo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(languageVo.result);
                    return;
                }
                // A successful language change needs no further client action here. Only failures
                // produce a visible tip.
                break;
        }
    }
}
