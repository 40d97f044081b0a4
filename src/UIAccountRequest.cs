/*
 * Builds account request payloads and sends them on the ACCOUNT module, with one operation code
 * per action: 1 login, 2 bind account, 3 bind security question, 4 change password, 5 logout, 6
 * set language. Every method here shows the waiting indicator before sending. Login data is read
 * from saved settings and device info through GetAccountVo.
 */
using UnityEngine;

/// <summary>
/// 登陆，开户,
/// </summary>
public class UIAccountRequest
{
    /// <summary>
    /// 登录到服务器
    /// </summary>
    public static void LoginToServer()
    {
        var vo = GetAccountVo();
        // The log line serializes a fresh object that copies every field except the password.
        OutLog.Log("--------" + Util.ToJson(new UILoginAccountCVo { platformId = vo.platformId, user = vo.user, device = vo.device, visitor_name = vo.visitor_name }));
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.ACCOUNT, 1, vo);
    }


    /// <summary>
    /// 登出
    /// </summary>
    public static void LoginOut ()
    {
        UIWaiting.Show();
        // Logout sends no payload, only the operation code.
        GameSocket.SendMessage(ENetModule.ACCOUNT, 5, null);
    }

    /// <summary>
    /// 获取账户数据
    /// </summary>
    /// <returns></returns>
    public static UILoginAccountCVo GetAccountVo()
    {
        var vo = new UILoginAccountCVo();
        vo.platformId = SDK.platformId;
        vo.user = SettingData.setting.accountName;
        vo.password = SettingData.setting.accountPw;
        // Joins client version, operating system and device identifier with "|", for example
        // "ver|os|id".
        vo.device = Engine.Instance.ClientVersion + "|" + SystemInfo.operatingSystem + "|" + SystemInfo.deviceUniqueIdentifier;
        vo.visitor_name = SettingData.setting.visitorName;
        return vo;
    }

    /// <summary>
    /// 绑定账号密保
    /// </summary>
    public static void BindAccountQuestion(string question, string answer)
    {
        UIWaiting.Show();
        var vo = new UILoginBindQuestionCVo();
        vo.question =question;
        vo.answer = answer;
        GameSocket.SendMessage(ENetModule.ACCOUNT, 3, vo);
    }

    /// <summary>
    /// 绑定账号
    /// </summary>
    public static void BindAccount(string name,string newpass)
    {
        UIWaiting.Show();
        var vo = new UILoginBindAccountCVo();
        vo.name = name;
        vo.password = newpass;
        GameSocket.SendMessage(ENetModule.ACCOUNT, 2, vo);
    }
    /// <summary>
    /// 修改密码
    /// </summary>
    public static void ChangePassword(string oldPassword, string newpass)
    {
        UIWaiting.Show();
        var vo = new UILoginChangePasswordCVo();
        vo.oldPassword = oldPassword;
        vo.newPassword = newpass;
        GameSocket.SendMessage(ENetModule.ACCOUNT, 4, vo);
    }
    /// <summary>
    /// 修改语言类型
    /// </summary>
    /// <param name="language"></param>
    public static void SetLanguage(SettingInfo.Langulage language)
    {
        UIWaiting.Show();
        var vo = new SetLanguageCVo();
        // The language enum is sent as its integer value.
        vo.languageType =(int) language;
        GameSocket.SendMessage(ENetModule.ACCOUNT, 6, vo);
    }
}
