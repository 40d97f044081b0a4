/*
 * Runs the password reset step that follows a security-question lookup. The user types the answer
 * and the new password twice, and the code posts name, answer and new password to the server's
 * ChangePassword endpoint. It then shows a dialog based on the returned error string. The account
 * name is not typed here. It comes from SettingData.setting.accountName, which the login panel
 * fills in before this panel opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIAccountChangePasswordLogic : UIBaseLogic<UIAccountChangePasswordPanel>
{
    public UIAccountChangePasswordLogic()
            : base()
    {
    }

    protected override void InitPanel()
    {
        // Closing clears all three inputs so a later reopen starts empty, then hands control back
        // to the account login panel.
        panel.OnClose = delegate(UnityEngine.GameObject g)
        {
            panel.InputAc.value = string.Empty;
            panel.InputPsw.value = string.Empty;
            panel.InputPsw2.value = string.Empty;
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.AccountChangePwd);
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.LoginAccount);
        };

        // Confirm first requires the two password fields to match exactly, then runs the general
        // input check. The request starts only when both pass.
        panel.OnConfirm = delegate(UnityEngine.GameObject g)
        {
            // CompareTo gives 0 only for identical strings, so "abc" against "abc " counts as
            // different and shows the mismatch dialog.
            if (panel.InputPsw.value.CompareTo(panel.InputPsw2.value) != 0)
            {
                UIDialog.Show("ui_password_different");
                return;
            }
            if (VerifyInputUtil.VerifyInput(panel.InputPsw.value, panel.InputPsw2.value, true))
            {
                // The request is a coroutine, so it is started through Engine.Instance and the
                // click handler returns at once.
                Engine.Instance.StartCoroutine(Changepassword());
            }
        };
    }

    /// <summary>
    /// Shows the waiting overlay, waits for the response, then hides the overlay before either
    /// branch so it is dismissed on both error and success.
    /// </summary>
    private IEnumerator Changepassword()
    {
        UIWaiting.Show();
        // The values go in the POST body, not the URL; each is URL-escaped, so answers and passwords
        // with & or = stay intact.
        UnityEngine.WWW mNetSocket = new UnityEngine.WWW(PathRule.ServerRootPath + "ChangePassword", Util.stringToBytes(string.Format("name={0}&answer={1}&password={2}", UnityEngine.WWW.EscapeURL(SettingData.setting.accountName), UnityEngine.WWW.EscapeURL(panel.InputAc.value), UnityEngine.WWW.EscapeURL(panel.InputPsw.value))));
        // Only the endpoint URL is logged. The posted body with the answer and password is not.
        OutLog.Log("忘记密码，向服务器查询密码问题,URL=" + PathRule.ServerRootPath + "ChangePassword");
        yield return mNetSocket;
        UIWaiting.Hide();
        // A non-empty transport error means no usable body arrived, so the reply text is not
        // parsed at all.
        if (!string.IsNullOrEmpty(mNetSocket.error))
        {
            UnityEngine.Debug.LogWarning("Login failed " + mNetSocket.error);
            UIDialog.Show("ui_charge_connection_timeout");
        }
        else
        {
            // The reply is JSON whose error field carries a status word, including "success" on
            // success.
            ChangePasswordResult result = DataSynHelper.ToObject<ChangePasswordResult>(mNetSocket.text);
            if (result.error == "error_answer")
            {
                UIDialog.Show("ui_error_answer");
            }
            else if (result.error == "success")
            {
                UIDialog.Show("ui_change_success");
                // Hide closes only this panel. Unlike the close button, it does not reopen the
                // login panel.
                Hide();
            }
        }
    }

    /// <summary>
    /// Holds the parsed reply. Its error field holds the status string compared above.
    /// </summary>
    public class ChangePasswordResult
    {
        public string error;
    }
}
