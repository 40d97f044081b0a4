/*
 * Drives the login screen. On showing it starts the notice download on Engine's instance, resets
 * the logout flag and shows the login method buttons, calling AutoLogin when a login type was
 * saved. It also asks for the notice panel at once, which the notice logic turns away until text
 * has loaded. OnLoginSuccess swaps to the start area with the current server name, the server list
 * opens over it, and settings are saved when the panel is destroyed.
 */
using UnityEngine;

public class UiLoginPanel : UIFramework.UIBasePanel {

	/// <summary>
	/// These are copied into listeners in AddDelegate, so they must be set before then.
	/// </summary>
	public UIEventListener.VoidDelegate OnLoginClick;
	public UIEventListener.VoidDelegate OnSwitchAccount;

	GameObject serverListGo;
	UILabel serverLabel;
	UIServerListView serverListView;

	TweenColor TC_LOGO;
	GameObject LoginBtn; 
	GameObject ReChoice;
	GameObject SwitchBtn;
	GameObject FaceBookBtn;
	GameObject StartArea;
	GameObject LoginPtye;

	protected override void InitPanelProperty () {
		m_PanelProperty.panelType = UIFramework.UIPanelType.Fixed;
		m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.None;
	}

	protected override void OnBindPanelElements () {
		serverListGo = transform.Find("ServerList").gameObject;
		serverLabel = transform.Find ("StartArea/ReChoice/Label").GetComponent<UILabel> ();
        // The list view is attached at bind time and starts hidden.
        serverListView = serverListGo.AddComponent<UIServerListView>();
		serverListGo.SetActive(false);
		LoginBtn = transform.Find ("StartArea/LoginBtn").gameObject;
		ReChoice = transform.Find ("StartArea/ReChoice").gameObject;
		SwitchBtn = transform.Find ("StartArea/SwitchBtn").gameObject;
		FaceBookBtn = transform.Find ("LoginPtye/FacebookBtn").gameObject;
		StartArea = transform.Find ("StartArea").gameObject;
		LoginPtye = transform.Find ("LoginPtye").gameObject;
		// The Facebook button stays hidden even though AddDelegate gives it a handler.
		FaceBookBtn.SetActive(false);
	}

	protected override void AddDelegate () {
		MyEventListener.Get (LoginBtn).onClick = OnLoginClick;
		MyEventListener.Get (ReChoice).onClick = OnSelectServer;
		MyEventListener.Get (SwitchBtn).onClick = OnSwitchAccount;
		MyEventListener.Get (transform.Find ("LoginPtye/TouristBtn").gameObject).onClick = go => UILoginMgr.VisitorLogin ();
        MyEventListener.Get(FaceBookBtn).onClick = go => UILoginMgr.FacebookLogin();
        MyEventListener.Get (transform.Find ("LoginPtye/AccountBtn").gameObject).onClick = go => MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.LoginAccount);
	}

	protected override void OnShowPanel () {
        Engine.Instance.StartCoroutine(LoginNoticeMgr.UpdateNotice());
		UILoginMgr.logoutState = false;
        if (SettingData.setting.loginType == LoginType.None) {
			StartArea.SetActive (false);
			LoginPtye.SetActive (true);
		} else {
			StartArea.SetActive (false);
			LoginPtye.SetActive (true);
            UILoginMgr.AutoLogin();
        }
        OpenLoginNotice ();
    }

	public void SwitchAccount () {
		StartArea.SetActive (false);
		LoginPtye.SetActive (true);
	}

    private void OpenLoginNotice() {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.LoginNotice);
    }
    
    void SetServerName() {
        ServerVo vo = PureSingleton<ServerListDataMgr> .instance.curServerVo;
        string showServerName = PureSingleton<ServerListDataMgr> .instance.GetToServerName (vo);
		serverLabel.text = Language.text ("ui_login_change_server",showServerName);
	}

    public void CloseServerList() {
        serverListGo.SetActive(false);
        // Refreshes the label so it shows the server picked in the list.
        SetServerName();
    }

    void OnSelectServer(GameObject go) {
        // Toggles visibility, but the rows are built only on the first call.
        serverListGo.SetActive(!serverListGo.activeSelf);
        serverListView.ShowServerList();
    }

	protected override void PanelWillDestroy () {
		SettingData.SaveUserSetting ();
	}

	public void OnLoginSuccess () {
		StartArea.SetActive (true);
		LoginPtye.SetActive (false);
		SwitchBtn.SetActive (true);
        SetServerName();
    }
}
