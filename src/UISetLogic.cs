/*
 * Connects the settings panel's buttons, sliders and message subscriptions. Rename opens the
 * player rename view, logout calls UILoginMgr, and the map-style button requests map info. The
 * music and sound sliders write both the saved setting and the live volume. AddObserver and
 * RemoveObserver must list the same message and handler pairs, or handlers stay subscribed after
 * hiding.
 */
using UIFramework;

public class UISetLogic : UIBaseLogic<UISetPanel>
{
    protected override void InitPanel()
    {
        //设置名称
        panel.OnChangePlayerName = (UnityEngine.GameObject go) =>
        {
            // The Player type tells UIChangeNameLogic to apply the player rename rules.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.ChanegePlayerName, UIChangeNameType.Player);
        };

        //退出
        panel.LongOut = (UnityEngine.GameObject go) =>
        {
            UILoginMgr.Logout();
        };
        //修改版图风格
        panel.OnChanerCity = (UnityEngine.GameObject go) =>
        {
            UIMainCityRequest.GetMapInfo();
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Language_OnChange, panel.OnLanguageChange);
            MessageCenter.AddMessage(EMessage.Setting_ChangeName, panel.OnNameChange);
            MessageCenter.AddMessage(EMessage.Map_Change, panel.OnMapChange);
            MessageCenter.AddMessage(EMessage.PlayVo_OnBindID, panel.RefreshItem);
            MessageCenter.AddMessage(EMessage.Setting_AccountQuestion, panel.RefreshItem);
            // Language_OnChange is subscribed twice with two different handlers, so a language
            // change runs both.
            MessageCenter.AddMessage(EMessage.Language_OnChange, panel.LanguageOnChange);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Language_OnChange, panel.OnLanguageChange);
            MessageCenter.RemoveMessage(EMessage.Setting_ChangeName, panel.OnNameChange);
            MessageCenter.RemoveMessage(EMessage.Map_Change, panel.OnMapChange);
            MessageCenter.RemoveMessage(EMessage.PlayVo_OnBindID, panel.RefreshItem);
            MessageCenter.RemoveMessage(EMessage.Setting_AccountQuestion, panel.RefreshItem);
            MessageCenter.RemoveMessage(EMessage.Language_OnChange, panel.LanguageOnChange);
        };

        panel.OnMusicChange = new EventDelegate(() =>
        {
            // Stored setting first, then the live background volume, so both hold the same slider
            // value.
            SettingData.setting.music = panel.music.value;
            SoundMgr.instance.bgAudioVol = panel.music.value;
        });

        panel.OnSoundChange = new EventDelegate(() =>
        {
            SettingData.setting.sound = panel.sound.value;
            SoundMgr.instance.soundAudioVol = panel.sound.value;
        });

        panel.OnBindID = (UnityEngine.GameObject go) =>
         {
             // Visitors get the bind-account view and accounts with an unbound question get the
             // question view; any other account gets nothing.
             if (PlayerData.accountVo.visitor)
                 MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CreateAccount, UIAccountCreatePanelType.Bind);
             else if(PlayerData.accountVo.unbindQuestion)
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.AccountQuestion);
         };
    }
}
