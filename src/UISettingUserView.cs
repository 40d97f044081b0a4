/*
 * Holds the user tab of the settings panel, built from an existing GameObject. The constructor
 * only finds widgets. AddDelegate attaches the public delegates to their buttons, so they must be
 * assigned before that call. UpdateView shows the tab and refreshes the ID, name, icon and bind
 * label. Dispose releases the icon texture.
 */
using UnityEngine;
using static SettingInfo;

public class UISettingUserView : IDispose
{
    #region UI Var
    public GameObject go;
    public UIInput InputName;
    UILabel playerName;
    UILabel playerID;
    GameObject SetGuild;

    /// <summary>
    /// This delegate and the two below are read once in AddDelegate. Assigning them later does not
    /// change the buttons.
    /// </summary>
    public UIEventListener.VoidDelegate OnBinding;
    //退出公会
    public UIEventListener.VoidDelegate OnQuitGuild;
    //退出游戏按钮
    public UIEventListener.VoidDelegate OnQuitGame;

    UILabel GuildName;
    UITexture PlayerIcon;
    UISprite PlayerExp;
    UILabel BindLabel;
    #endregion

    public UISettingUserView(GameObject go)
    {
        this.go = go;
        InputName = GameObjectUtil.FindChildComponent<UIInput>(go, "SetName/InputName");
        playerName = GameObjectUtil.FindChildComponent<UILabel>(go, "SetName/InputName/Label");
        playerID = GameObjectUtil.FindChildComponent<UILabel>(go, "SetID/IDNum");
        SetGuild = GameObjectUtil.FindChild(go, "SetGuild");
        GuildName = GameObjectUtil.FindChildComponent<UILabel>(go, "SetGuild/GuildName");

        PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "PlayerInfor/PlayerIcon/Icon");
        PlayerExp = GameObjectUtil.FindChildComponent<UISprite>(go, "PlayerInfor/PlayerExp/EXP");
        BindLabel = GameObjectUtil.FindChild(go, "SetID/ChangeBtn/Label").GetComponent<UILabel>();
    }

    internal void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChild(go, "SetID/ChangeBtn")).onClick = OnBinding;
        MyEventListener.Get(GameObjectUtil.FindChild(go, "SetGuild/ChangeBtn")).onClick = OnQuitGuild;
        MyEventListener.Get(GameObjectUtil.FindChild(go, "LogoutBtn")).onClick = OnQuitGame;
    }

    public void UpdateView()
    {
        go.SetActive(true);
        playerID.text = PlayerData.playerVo.guid.ToString();
        RefreshPlayerName();
        RefreshPlayerIcon();
        RefreshLevel();
        // The bind button is visible only when the account has no security question set. Its label
        // is chosen separately in LanguageOnChange, based on whether the account is a visitor.
        LanguageOnChange();
        GameObjectUtil.FindChild(go, "SetID/ChangeBtn").gameObject.SetActive(PlayerData.accountVo.unbindQuestion);
    }

    public void RefreshLevel()
    {
    }

    public void RefreshPlayerIcon()
    {
        PlayerIcon.mainTexture = AssetMgr.LoadIcon(PlayerData.playerVo.icon);
    }

    public void RefreshPlayerName()
    {
        playerName.text = PlayerData.playerVo.name;
    }

    public void HideView()
    {
        go.SetActive(false);
    }

    public void Dispose()
    {
        // Unity's check skips a texture that is already destroyed. Clearing mainTexture drops the
        // icon reference loaded in RefreshPlayerIcon.
        if (PlayerIcon)
        {
            PlayerIcon.mainTexture = null;
        }
    }

    public void LanguageOnChange()
    {
        // Visitor accounts get the bind label, and all others get the security-question label.
        if (PlayerData.accountVo.visitor)
        {

            BindLabel.text = Language.text("UI_SET_BuIdBtn");
        }
        else
        {
            BindLabel.text = Language.text("UI_SET_QuestionBtn");
        }
    }
}
