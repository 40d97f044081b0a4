/*
 * SendSettingLanguage has an empty body, so calling it sends nothing.
 */
using UnityEngine;

public class SettingRequest
{
    /// <summary>
    /// 发送设置语言
    /// </summary>
    public static void SendSettingLanguage()
    {
       
    }
}
