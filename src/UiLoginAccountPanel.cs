/*
 * Account login form. It binds the name and password inputs, sends four buttons to the delegates
 * the logic assigns, and prefills the stored credentials on show when an account exists.
 */
using UnityEngine;
using UIFramework;

public class UiLoginAccountPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate  OnClose, OnForgetPsd, OnCreateAccount, OnLoginAccount;

    public UIInput accountNameInput, accountPsdInput;

    public UiLoginAccountPanel()
            : base()
    {

    }

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
    }
    protected override void OnBindPanelElements()
    {
        // Paths must match the prefab. A missing child makes GetComponent throw here.
        accountNameInput = transform.Find("Center/Center/InputAc").GetComponent<UIInput>();
        accountPsdInput = transform.Find("Center/Center/InputPsw").GetComponent<UIInput>();
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("Center/ForgetPsd").gameObject).onClick = OnForgetPsd;
        MyEventListener.Get(transform.Find("BottomRight/CreateAccountBtn").gameObject).onClick = OnCreateAccount;
        MyEventListener.Get(transform.Find("BottomRight/LoginBtn").gameObject).onClick = OnLoginAccount;
        MyEventListener.Get(transform.Find("Container/btnClose").gameObject).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        // Without a stored account, the inputs keep whatever values they already hold.
        if (PureSingleton<UIAccountMgr>.instance.hasAccount)
        {
            accountNameInput.value = SettingData.setting.accountName;
            accountPsdInput.value = SettingData.setting.accountPw;
        }
    }
}
