/*
 * Keeps one shared settings object in a static property, loads it from "setting.txt" under
 * PathRule.ResPath, and applies its graphics quality to Unity. InitSystemSet must run before
 * anything reads setting: it creates defaults, replaces them with the saved copy when that copy
 * can be read and parsed, then applies quality. SaveUserSetting writes the current object back to
 * the same file through Util.ToJson and Util.Encode, then applies quality again. SettingInfo is
 * the stored data itself: account, audio, language, graphics and cached building times.
 */
using System;
using System.IO;
using UnityEngine;
using GameFramework;

public class SettingData
{

    public static SettingInfo setting { get; private set; }

    //初始化或重置系统设置
    public static void InitSystemSet()
    {
        setting = new SettingInfo();
        LoadUserSetting();
        ApplySetting();
    }

    static void LoadUserSetting()
    {
        try
        {
            string jsonText = File.ReadAllText(PathRule.ResPath + "setting.txt");
            // The text goes through Util.Decode before parsing, which mirrors the Util.Encode step
            // in SaveUserSetting.
            setting = Util.ToObject<SettingInfo>(Util.Decode(jsonText));
            // A read or parse that yields null falls back to defaults here, and any thrown
            // exception does the same in the catch, so setting is never left null.
            if (setting == null)
            {
                setting = new SettingInfo();
            }
        }
        catch (Exception)
        {
            setting = new SettingInfo();
        }
    }

    public static void SaveUserSetting()
    {
        // There is no try here, so a failed write throws to the caller and ApplySetting is not
        // reached.
        File.WriteAllText(PathRule.ResPath + "setting.txt", Util.Encode(Util.ToJson(setting)));
        ApplySetting();
    }

    public static void ApplySetting(bool forceQuality = true)
    {
        // Passing false skips the whole switch, so the call changes nothing.
        if (forceQuality)
        {
            switch (setting.quality)
            {
                case SettingInfo.GraphicQuality.Low:
                    // The second argument asks Unity to apply expensive changes as well. Only Low
                    // sets targetFrameRate (to 30); Mid and High leave whatever frame rate was
                    // already set.
                    QualitySettings.SetQualityLevel(0, true);
                    Application.targetFrameRate = 30;
                    break;
                case SettingInfo.GraphicQuality.Mid:
                    QualitySettings.SetQualityLevel(2, true);
                    break;
                case SettingInfo.GraphicQuality.High:
                    QualitySettings.SetQualityLevel(4, true);
                    break;
            }
        }
    }
}

public class SettingInfo
{

    public LoginType loginType;

    public bool isUnzipFinish;

    public int lastShowDay;

    public bool visitorModel = false;

    public string accountName = String.Empty;
    public string accountPw = String.Empty;
    public string serverName = String.Empty;
    public double sound = 1;
    public double music = 1;

    public string visitorName = String.Empty;

    /// <summary>
    /// Declaration order makes High the value 0, which is the enum default, so the constructor sets
    /// Mid explicitly.
    /// </summary>
    public enum GraphicQuality
    {
        High,
        Mid,
        Low
    }

    public GraphicQuality quality;

    public enum Langulage
    {
        none,
        simplified_chinese, //简体中文
        traditional_chinese, //繁体中文
        english, //英语
        Japanese,//日语
        Korean,//韩语
        French,//法语
        Spanish,//西班牙语
        Portuguese,//葡萄牙语
        Russian,//俄语
        Arabic,//阿拉伯语
        German//德语
    }

    public Langulage langulage;

    public bool autoBattle;

    public int speedIndex;

    public UpdateVersions updateVersion = new UpdateVersions();

    //增加各个建筑CD时间缓存
    public long PalaceBuildingTime;
    public long HosteBuildingTime;
    public long WorkShopBuildingTime;
    public long AshramBuildingTime;
    public long WareHouserBuildingTime;

    /// <summary>
    /// For a new object the defaults are full sound and music volume (1), Mid quality and no
    /// language chosen.
    /// </summary>
    public SettingInfo()
    {
        sound = 1;
        music = 1;
        quality = GraphicQuality.Mid;
        langulage = Langulage.none;
    }

}
