/*
 * Holds the system tab of the settings panel: music and sound sliders, a graphics quality group
 * and a language drop-down. The constructor finds every widget and attaches the handlers. It then
 * runs UpdateView, HideView and OnLanguageChange in that order, which loads the saved values,
 * hides the tab and shows the current language. Because OnLanguageChange also posts
 * Language_OnChange and sends a SetLanguage request, both happen on every construction. Slider
 * changes take effect at once: each one updates its percent label, the stored setting and the live
 * volume in SoundMgr.
 */
using UnityEngine;
using System.Collections.Generic;
using static SettingInfo;

public class UISettingSystemView  {
    public GameObject go;
    UISlider musicSlider;
    UILabel musicPercent;

    UISlider soundSlider;
    UILabel soundPercent;

    UIGroup qualityGroup;

    GameObject DropView;
    GameObject LanguageSet;
    UIGrid languageGrid;
    UILabel CurLanguage;

    GameObject PART_Language;

    public UISettingSystemView(GameObject go)
    {
        this.go = go;

        Transform tf = GameObjectUtil.FindChildTF(go, "MusicSet");
        musicSlider = GameObjectUtil.FindChildComponent<UISlider>(tf, "Open");
        musicPercent = GameObjectUtil.FindChildComponent<UILabel>(tf, "Open/Percent");
        musicSlider.onChange.Add(new EventDelegate(OnMusicChange));

        tf = GameObjectUtil.FindChildTF(go, "SoundSet");
        soundSlider = GameObjectUtil.FindChildComponent<UISlider>(tf, "Open");
        soundPercent = GameObjectUtil.FindChildComponent<UILabel>(tf, "Open/Percent");
        soundSlider.onChange.Add(new EventDelegate(OnSoundChange));

        List<GameObject> list = new List<GameObject>();
        tf = GameObjectUtil.FindChildTF(go, "QualitySet");
        list.Add(GameObjectUtil.FindChildGO(tf, "High"));
        list.Add(GameObjectUtil.FindChildGO(tf, "Good"));
        list.Add(GameObjectUtil.FindChildGO(tf, "Low"));
        // Entries are added as High, Good, Low. OnQualityChange casts the received index straight
        // to GraphicQuality, and UpdateView passes the enum as an int, so these positions must
        // match the enum values.
        qualityGroup = new UIGroup(list, OnQualityChange, null);

        LanguageSet = GameObjectUtil.FindChild(go, "LanguageSet");
        DropView = GameObjectUtil.FindChild(LanguageSet, "Drop-downMenu");
        languageGrid = GameObjectUtil.FindChildComponent<UIGrid>(DropView, "Panel/Grid");
        CurLanguage = GameObjectUtil.FindChildComponent<UILabel>(go, "LanguageSet/SetBtn/Label");
        MyEventListener.Get(GameObjectUtil.FindChild(LanguageSet, "SetBtn")).onClick = (g) =>
        {
            ShowDropView();
        };
        MyEventListener.Get(GameObjectUtil.FindChild(LanguageSet, "Drop-downMenu/LanguageViewMark")).onClick = (g) =>
        {
            DropView.SetActive(false);
        };

        UpdateView();
        HideView();
        OnLanguageChange();
    }

    void ShowDropView()
    {
        DropView.SetActive(true);
        List<LanguageTypeCfg> list = BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>.instance.GetAllCfg();
        int listcount = list.Count;
        // Rows are created only on the first opening, one per language config, and every later
        // opening reuses them.
        if (itemList.Count == 0)
        {
            for (int i = 0; i < listcount; i++)
            {
                CreateLanguageItem();
            }
        }
        for (int i = 0; i < listcount; i++)
        {
            itemList[i].UpdateItem(list[i]);
        }
        languageGrid.repositionNow = true;
    }

    List<UISettingLanguageItem> itemList = new List<UISettingLanguageItem>();

    void CreateLanguageItem()
    {
        if (PART_Language == null)
        {
            // The prefab is loaded on first use and cached.
            PART_Language = AssetMgr.LoadUIPrefab("UI_VIPandSetting/PART_Language");
        }
        GameObject itemgo = GameObjectUtil.AddChild(languageGrid.gameObject, PART_Language);
        itemList.Add(new UISettingLanguageItem(itemgo));
    }

    void OnQualityChange(int index)
    {
        // Only stores the choice in the settings; nothing here applies it to rendering.
        SettingData.setting.quality = (GraphicQuality)index;
    }

    private void OnSoundChange()
    {
        // The percent is truncated, not rounded. For example, a value of 0.456 gives 45.6, which
        // the int cast turns into "45%".
        soundPercent.text = (int)(soundSlider.value * 100) + "%";
        SettingData.setting.sound = soundSlider.value;
        SoundMgr.instance.soundAudioVol = soundSlider.value;
    }

    private void OnMusicChange()
    {
        musicPercent.text = (int)(musicSlider.value * 100) + "%";
        SettingData.setting.music = musicSlider.value;
        SoundMgr.instance.bgAudioVol = musicSlider.value;
    }

    public void UpdateView()
    {
        go.SetActive(true);
        // Sliders and the quality group are set from the stored settings each time the tab is
        // shown.
        musicSlider.value = (float)SettingData.setting.music;
        soundSlider.value = (float)SettingData.setting.sound;
        qualityGroup.Change((int)SettingData.setting.quality);
    }

    public void HideView()
    {
        go.SetActive(false);
    }
    /// <summary>
    /// Closes the drop-down and shows the active language, with an unset language treated as
    /// simplified Chinese. It then posts Language_OnChange and sends the language to the server.
    /// </summary>
    public void OnLanguageChange()
    {
        DropView.SetActive(false);
        Langulage lan = SettingData.setting.langulage == Langulage.none ? Langulage.simplified_chinese : SettingData.setting.langulage;
        CurLanguage.text = BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>.instance.GetCfg((int)lan).Description;
        MessageCenter.PostMessage(EMessage.Language_OnChange);
        UIAccountRequest.SetLanguage(lan);
    }
}
