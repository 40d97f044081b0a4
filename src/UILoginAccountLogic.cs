/*
 * Handles the account login panel: closing, creating an account, logging in, and the
 * forgotten-password lookup. Login and lookup trim the typed name and run the input check before
 * anything is stored or sent. The lookup asks the server for the account's security question with
 * a GET request. Depending on the reply, it shows an error or opens the password change panel with
 * the question as its data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILoginAccountLogic : UIBaseLogic<UiLoginAccountPanel>
{
    public UILoginAccountLogic()
            : base()
    {
    }

    protected override void InitPanel()
    {
        panel.OnClose = (a) => 
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.LoginAccount);
        };

        panel.OnForgetPsd = delegate(GameObject a)
        {
            // Only the name is needed for the lookup. It is stored in the settings so the
            // change-password request can send it later.
            string acc = panel.accountNameInput.value.Trim();
            if (!VerifyInputUtil.VerifyInput(acc, true)) return;
            SettingData.setting.accountName = acc;
            Engine.Instance.StartCoroutine(GetBindQuestion());
        };

        panel.OnCreateAccount = delegate(GameObject a)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.LoginAccount);
            // Opens the shared account panel in registration mode.
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CreateAccount, UIAccountCreatePanelType.CreateAccount);
        };

        panel.OnLoginAccount = delegate(UnityEngine.GameObject a)
        {
            string acc = panel.accountNameInput.value.Trim();
            string psw = panel.accountPsdInput.value.Trim();
            if (!VerifyInputUtil.VerifyInput(acc, psw, true)) return;
            // Clearing the visitor name moves the session from visitor to named account before
            // AccountLogin runs. AccountLogin is called with no arguments after the settings are
            // filled in.
            SettingData.setting.visitorName = string.Empty;
            SettingData.setting.accountName = acc;
            SettingData.setting.accountPw = psw;
            UILoginMgr.AccountLogin();
        };
    }

    IEnumerator GetBindQuestion()
    {
        UIWaiting.Show();
        // The escaped name goes in the query string, so this is a GET request, unlike the POST
        // requests used for registration and password change.
        UnityEngine.WWW mNetSocket = new UnityEngine.WWW(PathRule.ServerRootPath + "GetBindQuestion?" + "name=" + UnityEngine.WWW.EscapeURL(SettingData.setting.accountName));
        OutLog.Log("忘记密码，向服务器查询密码问题,URL=" + mNetSocket.url);
        yield return mNetSocket;
        UIWaiting.Hide();
        if (!string.IsNullOrEmpty(mNetSocket.error))
        {
            UnityEngine.Debug.LogWarning("Login failed " + mNetSocket.error);
            UIDialog.Show("ui_charge_connection_timeout");
        }
        else
        {
            GetBindQuestionResult result = DataSynHelper.ToObject<GetBindQuestionResult>(mNetSocket.text);

            // Only the two listed error strings are treated as failures. Any other value,
            // including none, opens the change-password panel.
            if (result.error == "error_not_this_account")
            {
                UIDialog.Show("ui_usename_not_exist");
            }
            else if (result.error == "error_not_set_question")
            {
                UIDialog.Show("ui_error_not_set_question");
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.LoginAccount);
                // The question text becomes InitData's argument for the change-password panel.
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.AccountChangePwd, result.question);
            }
        }
    }

    /// <summary>
    /// Parsed lookup reply: a status string plus the question text on success.
    /// </summary>
    public class GetBindQuestionResult
    {
        public string error;
        public string question;
    }
}
