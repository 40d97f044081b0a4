/// <summary>
/// 初始化文字: the texts shown before the language tables are loaded (update check, config
/// loading), in the chosen language; a language with no text here gets English, and none chosen
/// gets simplified Chinese.
/// </summary>
public static class InitLanguageUtil
{
    public static string GetYes()
    {
        return Pick("确定", "確定", "OK");
    }

    public static string GetNetworkConnectionFailure()
    {
        return Pick("网络连接失败，请检查网络后重试", "網路連線失敗，請檢查網路後重試", "Network connection failed. Please check the network and try again.");
    }

    /// <summary>
    /// percent runs from 0 to 100, shown with one decimal: 16.7 gives "... 16.7%".
    /// </summary>
    public static string GetLoadConfig(double percent)
    {
        return string.Format(Pick("正在加载配置 {0:0.0}%", "正在載入配置 {0:0.0}%", "Loading configuration {0:0.0}%"), percent);
    }

    private static string Pick(string simplified, string traditional, string english)
    {
        SettingInfo.Langulage lan = SettingData.setting == null ? SettingInfo.Langulage.none : SettingData.setting.langulage;
        switch (lan)
        {
            case SettingInfo.Langulage.none:
            case SettingInfo.Langulage.simplified_chinese:
                return simplified;
            case SettingInfo.Langulage.traditional_chinese:
                return traditional;
            default:
                return english;
        }
    }
}
