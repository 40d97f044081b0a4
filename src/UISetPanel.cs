/*
 * Settings panel showing the player's name, ID, current city, music and sound sliders, a language
 * drop-down, a server clock and an account-binding button. Button actions come from public
 * delegates that are assigned outside the panel and attached in AddDelegate. OnShowPanel fills in
 * the values and starts a one-second timer for the clock. OnHidePanel saves the user settings and
 * stops that timer. Language rows are created when the drop-down first needs them and reused on
 * later openings.
 */
using UIFramework;
using UnityEngine;
using static SettingInfo;
using System.Collections.Generic;

public class UISetPanel : UIBasePanel
{
    #region UI Var

    UILabel playerNmae;
    UILabel IDNum;
    UILabel cityName;
    public UISlider music;
    public UISlider sound;

    UIButton languageSet;

    GameObject DropView;
    UILabel CurLanguage;

    //更改名字
    public UIEventListener.VoidDelegate OnChangePlayerName;
    //绑定ID
    public UIEventListener.VoidDelegate OnBindID;
    UIButton BindID;
    UILabel BindIDLabel;

    /// <summary>
    /// This delegate and the ones below are read once in AddDelegate, so they must hold their
    /// handlers before that call.
    /// </summary>
    public UIEventListener.VoidDelegate OnChanerCity;
    public UIEventListener.VoidDelegate LongOut;
    public EventDelegate OnMusicChange;
    public EventDelegate OnSoundChange;

    GameObject PART_Language;
    UIGrid languageGrid;
   
    #endregion


    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        playerNmae = transform.Find("User/SetName/InputName/Label").GetComponent<UILabel>();
        IDNum = transform.Find("User/SetID/IDNum").GetComponent<UILabel>();
        cityName = transform.Find("User/SetCity/InputName/Label").GetComponent<UILabel>();
        music = transform.Find("System/MusicSet/Open").GetComponent<UISlider>();
        sound = transform.Find("System/SoundSet/Open").GetComponent<UISlider>();

        languageSet = transform.Find("System/LanguageSet/SetBtn").GetComponent<UIButton>();
        DropView = transform.Find("System/LanguageSet/Drop-downMenu").gameObject;
        languageGrid = transform.Find("System/LanguageSet/Drop-downMenu/Panel/Grid").GetComponent<UIGrid>();
        CurLanguage = transform.Find("System/LanguageSet/SetBtn/Label").GetComponent<UILabel>();

        BindID = GameObjectUtil.FindChildComponent<UIButton>(transform, "User/SetID/ChangeBtn");
        BindIDLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "User/SetID/ChangeBtn/Label");
    }

    /// <summary>
    /// This list only grows: each opening of the drop-down adds items until there is one per
    /// language config, and later openings reuse them.
    /// </summary>
    List<UISettingLanguageItem> LanguageList = new List<UISettingLanguageItem>();

    protected override void OnShowPanel()
    {
        playerNmae.text = PlayerData.playerVo.name;
        IDNum.text = PlayerData.playerVo.guid.ToString();

        // The city label is looked up from buildingData.mapId in the city map config.
        cityName.text = BaseCfgHelper<CityMapCfgHelper, CityMapCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.mapId).Name;
        sound.value = (float)SettingData.setting.sound;
        music.value = (float)SettingData.setting.music;
        RefreshItem();

        // An unset language (none) is shown as simplified Chinese.
        Langulage lan = SettingData.setting.langulage == Langulage.none ? Langulage.simplified_chinese : SettingData.setting.langulage;
        CurLanguage.text = BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>.instance.GetCfg((int)lan).Description;
        SystemTimes = GameObjectUtil.FindChildComponent<UILabel>(transform, "System/SystemTime/Time");
        // Removing the handler before starting the loop keeps repeated shows from registering
        // SetTime twice. The direct call fills the label at once instead of after the first
        // second.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTime);
        SetTime();
        TimerBaseManager<TimerManager>.instance.DoLoop(1*1000, SetTime);
    }
    UILabel SystemTimes;
    void SetTime()
    {
        // Unity's object truth check fails once the label is destroyed, and the handler then
        // unregisters itself.
        if (SystemTimes)
        {
            SystemTimes.text = TimerUtils.GetServerTimeString();
        }
        else
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTime);
        }
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("User/SetName/ChangeBtn").gameObject).onClick = OnChangePlayerName;
        MyEventListener.Get(transform.Find("User/SetID/ChangeBtn").gameObject).onClick = OnBindID;
        MyEventListener.Get(transform.Find("User/SetCity/ChangeBtn").gameObject).onClick = OnChanerCity;
        MyEventListener.Get(transform.Find("LogoutBtn").gameObject).onClick = LongOut;

        sound.onChange.Add(OnSoundChange);
        music.onChange.Add(OnMusicChange);

        MyEventListener.Get(languageSet.gameObject).onClick = (g) =>
        {
            ShowDropView();
        };
        MyEventListener.Get(transform.Find("System/LanguageSet/Drop-downMenu/LanguageViewMark").gameObject).onClick = (g) => 
        {
            DropView.SetActive(false);
        };
    }

    void ShowDropView()
    {
        DropView.SetActive(true);
        List<LanguageTypeCfg> list = BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>.instance.GetAllCfg();
        int listcount = list.Count;
        // Creates only the missing rows. For example, 3 existing rows and 5 configs give 2 new
        // rows.
        for(int i = LanguageList.Count; i < listcount; i++)
        {
            CreateLanguageItem();
        }
        for(int i = 0; i < listcount; i++)
        {
            // Row i always shows config i, in the order GetAllCfg returns them.
            LanguageList[i].UpdateItem(list[i]);
        }
        // Asks the NGUI grid to lay its children out again after the rows change.
        languageGrid.repositionNow = true;
    }

    void CreateLanguageItem()
    {
        // The row prefab is loaded on first use and cached for later rows.
        if (PART_Language == null)
        {
            PART_Language = AssetMgr.LoadUIPrefab("UI_Main/PART_Language");
        }
        GameObject itemgo = GameObjectUtil.AddChild(languageGrid.gameObject, PART_Language);
        UISettingLanguageItem item = new UISettingLanguageItem(itemgo);
        LanguageList.Add(item);
    }

    /// <summary>
    /// Closes the drop-down, shows the chosen language, and sends it to the server through
    /// UIAccountRequest.SetLanguage.
    /// </summary>
    public void OnLanguageChange()
    {
        DropView.SetActive(false);
        Langulage lan = SettingData.setting.langulage == Langulage.none ? Langulage.simplified_chinese : SettingData.setting.langulage;
        CurLanguage.text = BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>.instance.GetCfg((int)lan).Description;
        UIAccountRequest.SetLanguage(lan);
    }

    public void OnNameChange()
    {
        playerNmae.text = PlayerData.playerVo.name;
    }
    public void OnMapChange()
    {
        cityName.text = BaseCfgHelper<CityMapCfgHelper, CityMapCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.mapId).Name;
    }

    /// <summary>
    /// A visitor account gets the bind label. An account with an unset security question gets the
    /// security-question label. For any other account the button is hidden.
    /// </summary>
    public void RefreshItem()
    {
        if (PlayerData.accountVo.visitor)
        {
            if (!BindID.gameObject.activeSelf)
                BindID.gameObject.SetActive(true);
            BindIDLabel.text = Language.text("ui_BindBtn");
            BindID.enabled = true;
        }
        else if (PlayerData.accountVo.unbindQuestion)
        {
            if (!BindID.gameObject.activeSelf)
                BindID.gameObject.SetActive(true);
            BindID.enabled = true;
            BindIDLabel.text = Language.text("UI_Set_AccountMibao");
        }
        else
        {
            BindID.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Saves the settings on every hide, so slider and language changes persist, and stops the
    /// clock timer.
    /// </summary>
    protected override void OnHidePanel()
    {
        SettingData.SaveUserSetting();
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SetTime);
    }

    /// <summary>
    /// Refreshes the texts that depend on the current language.
    /// </summary>
    internal void LanguageOnChange()
    {
        RefreshItem();
        cityName.text = BaseCfgHelper<CityMapCfgHelper, CityMapCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.mapId).Name;
    }
}
