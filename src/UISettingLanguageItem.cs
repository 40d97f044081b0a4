/*
 * Wraps one row of the language drop-down. UpdateItem stores the row's config and colours the row
 * if it is the active language, or greys it otherwise. A click writes that language into the
 * settings, refreshes every LanguageText component in the scene, and posts Language_OnChange.
 */
using UnityEngine;
using System;
using static SettingInfo;

public class UISettingLanguageItem 
{
    public GameObject go;
    UILabel Text;
    public LanguageTypeCfg curCfg;
    public UISettingLanguageItem(GameObject go)
    {
        this.go = go;
        Text = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        MyEventListener.Get(go).onClick = (g) => 
        {
            // Depends on UpdateItem having set curCfg; before that it is null.
            SettingData.setting.langulage = curCfg.id;
            LanguageText[] list = UnityEngine.Object.FindObjectsOfType<LanguageText>();
            for(int i = 0, imax = list.Length; i < imax; i++)
            {
                list[i].RefreshLabelText();
            }
            MessageCenter.PostMessage(EMessage.Language_OnChange);
        };
    }

    public void UpdateItem(LanguageTypeCfg cfg)
    {
        curCfg = cfg;
        // An unset language counts as simplified Chinese, so that row is highlighted by default.
        Langulage lan = SettingData.setting.langulage == Langulage.none ? Langulage.simplified_chinese : SettingData.setting.langulage;
        if (cfg.id == lan)
        {
            ColorUtil.Colour(go);
        }
        else
        {
            ColorUtil.Gray(go, false);
        }
        Text.text = cfg.Description;
    }
}
