/*
 * Drives the panel that either registers a new account or binds a visitor account, depending on
 * the type the panel was opened with. Registration posts to the server's UseRegist endpoint from a
 * coroutine and logs in straight away on success. Binding is sent as a normal account request, and
 * its reply is handled by the account reception. Mission tracking starts when the panel is shown
 * and completes only on a successful registration.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UICreateAccountLogic : UIBaseLogic<UICreateAccountPanel>
{
    public UICreateAccountLogic()
            : base()
    {
    }

    /// <summary>
    /// The mission key given to OnBegin must match the one in OnCompleted exactly, or the mission
    /// is never closed.
    /// </summary>
    public override void Show(UIFramework.EPanelID mPanelId, object[] mData = null)
    {
        base.Show(mPanelId, mData);
        TDGAMission.OnBegin("注册帐号");
    }

    protected override void InitPanel()
    {
        // The general input check runs before the password match, so an invalid name or password
        // is reported first.
        panel.OnBind = delegate(UnityEngine.GameObject g)
        {
            if (!VerifyInputUtil.VerifyInput(panel.InputAc.value, panel.InputPsw.value, true))
            {
                return;
            }
            if (panel.InputPsw.value.CompareTo(panel.InputPsw2.value) != 0)
            {
                UIDialog.Show("ui_password_different");
                return;
            }
            // Credentials are written to the settings before the request, so they stay there even
            // if registration or binding then fails.
            SettingData.setting.accountName = panel.InputAc.value;
            SettingData.setting.accountPw = panel.InputPsw.value;
            switch (panel.curType)
            {
                case UIAccountCreatePanelType.CreateAccount:
                // Any type other than Bind, including unknown values, takes the registration path.
                default:
                    Engine.Instance.StartCoroutine(UseRegist());
                    break;
                case UIAccountCreatePanelType.Bind:
                    UIAccountRequest.BindAccount(SettingData.setting.accountName, SettingData.setting.accountPw);
                    break;
            }
        };

        panel.OnClose = delegate(UnityEngine.GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.CreateAccount);
            // Only the registration flow returns to the login panel. Closing the bind flow just
            // hides this panel.
            if (panel.curType == UIAccountCreatePanelType.CreateAccount)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.LoginAccount);
            }
        };
    }

    /// <summary>
    /// Sends the POST, waits, and maps the reply's error string to a dialog. "createsuccess"
    /// completes the mission, hides the panel and logs in with the stored credentials.
    /// </summary>
    public IEnumerator UseRegist()
    {
        UIWaiting.Show();
        // The values go in the POST body, not the URL; platformId goes in unescaped, name and password
        // are escaped.
        UnityEngine.WWW www = new UnityEngine.WWW(PathRule.ServerRootPath + "UseRegist", Util.stringToBytes(string.Format("user={0}&password={1}&platformId={2}", UnityEngine.WWW.EscapeURL(SettingData.setting.accountName), UnityEngine.WWW.EscapeURL(SettingData.setting.accountPw),SDK.platformId)));
        OutLog.Log("开始注册,URL=" + PathRule.ServerRootPath + "UseRegist");
        yield return www;
        UIWaiting.Hide();
        // A transport error skips parsing and shows the connection dialog.
        if (!string.IsNullOrEmpty(www.error))
        {
            UIDialog.Show("ui_not_connect_server");
        }
        else
        {
            RegistResult result = DataSynHelper.ToObject<RegistResult>(www.text);
            if (result.error == "usename_exist")
            {
                UIDialog.Show("ui_usename_exist");
            }
            else if (result.error == "invalid_use_or_password")
            {
                UIDialog.Show("ui_invalid_use_or_password");
            }
            else if (result.error == "createsuccess")
            {
                TDGAMission.OnCompleted("注册帐号");
                Hide();
                // Uses the name and password saved in OnBind, so a successful registration needs
                // no second entry.
                UILoginMgr.AccountLogin(SettingData.setting.accountName, SettingData.setting.accountPw);
            }
        }
    }

    /// <summary>
    /// Names match the status strings UseRegist checks, though the comparisons use string literals.
    /// </summary>
    public enum ECreateState
    {
        usename_exist,
        invalid_use_or_password,
        createsuccess
    }

    /// <summary>
    /// Parsed reply. Its error field holds the status string.
    /// </summary>
    public class RegistResult
    {
        public string error;
    }
}
