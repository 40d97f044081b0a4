using UnityEngine;
using UIFramework;

/// <summary>
/// 账户管理器
/// </summary>
public class UIAccountMgr : PureSingleton<UIAccountMgr>
{
    /// <summary>
    /// 是否玩家已有账号
    /// </summary>
    public bool hasAccount
    {
        get
        {
            // && binds tighter than ||. True when both name and password have at least 6
            // characters, or when a visitor name is set. accountName and accountPw must be
            // non-null to read Length.
            return SettingData.setting.accountName.Length >= 6 && SettingData.setting.accountPw.Length >= 6 || !string.IsNullOrEmpty(SettingData.setting.visitorName);
        }
    }
}

/// <summary>
/// Login payload built by UIAccountRequest.GetAccountVo from the saved settings and sent as ACCOUNT
/// message 1.
/// </summary>
public class UILoginAccountCVo
{
    /// <summary>
    /// 登陆用户名
    /// </summary>
    public string user;
    /// <summary>
    /// 登陆密码
    /// </summary>
    public string password;
    /// <summary>
    /// 登录设备类型
    /// </summary>
    public string device;
    /// <summary>
    /// 游客名字
    /// </summary>
    public string visitor_name;
    /// <summary>
    /// 登陆平台号
    /// </summary>
    public int platformId;

}

/// <summary>
/// 增加用户名,输入用户名,密码
/// </summary>
public class UILoginBindAccountCVo
{
    /// <summary>
    /// 账号
    /// </summary>
    public string name;
    /// <summary>
    /// 密码
    /// </summary>
    public string password;
}

/// <summary>
/// 密保问题
/// </summary>
public class UILoginBindQuestionCVo
{
    /// <summary>
    /// 问题
    /// </summary>
    public string question;
    /// <summary>
    /// 答案
    /// </summary>
    public string answer;
}


/// <summary>
/// 修改密码参数
/// </summary>
public class UILoginChangePasswordCVo
{
    /// <summary>
    /// 旧密码
    /// </summary>
    public string oldPassword;
    /// <summary>
    /// 新密码
    /// </summary>
    public string newPassword;
}


/// <summary>
/// 传到服务器端来的参数
/// </summary>
public class UILoginAccountSVo
{
    /// <summary>
    /// 结果
    /// </summary>
    public EResultCode result;
    /// <summary>
    /// 过期时间
    /// </summary>
    public string lock_date;

    /// <summary>
    /// 账号ID
    /// </summary>
    public int account_id = 0;

    /// <summary>
    /// 是否游客
    /// </summary>
    public bool visitor;
    /// <summary>
    /// 是否解除密保
    /// </summary>
    public bool unbindQuestion;

    /// <summary>
    /// 玩家基本信息
    /// </summary>
    public PlayerVo playerBaseSVo = null;

}

public class UILoginBindAccountSVo
{
    /// <summary>
    /// 结果
    /// </summary>
    public EResultCode result;
}

public class UILoginBindQuestionSVo
{
    /// <summary>
    /// 结果
    /// </summary>
    public EResultCode result;
}

public class UILoginChangePasswordSVo
{
    /// <summary>
    /// 结果
    /// </summary>
    public EResultCode result;
}

/// <summary>
/// 设置语言参数
/// </summary>
public class SetLanguageCVo
{
    /// <summary>
    /// Holds the SettingInfo.Langulage value as an integer, set in UIAccountRequest.SetLanguage.
    /// </summary>
    public int languageType;
}
