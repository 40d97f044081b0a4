/// <summary>
/// Reports whether a language is set, loading system settings first when none are loaded.
/// </summary>
public class UISelectLanguageMgr : PureSingleton<UISelectLanguageMgr> {
    public bool IsSelect()
    {
        if(SettingData.setting == null)
        {
            SettingData.InitSystemSet();
        }
        return SettingData.setting.langulage != SettingInfo.Langulage.none;
    }
}
