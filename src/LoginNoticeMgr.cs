/*
 * Downloads the login notice text for the current language and keeps it in a singleton; when the
 * text arrives outside gameplay it opens the LoginNotice panel.
 */
using System.Collections;
using UnityEngine;

public class LoginNoticeMgr : PureSingleton<LoginNoticeMgr>
{
  public bool loadFinish;
  public string noticeData { get; private set; }

  public static IEnumerator UpdateNotice()
  {
    // The language enum is sent as its integer value, so a value of 2 gives GetNotice?type=2.
    string url = PathRule.ServerRootPath + "GetNotice?type=" + (int)SettingData.setting.langulage;
    Debug.Log("---请求公告" + url);
    WWW www = new WWW(url);

    yield return www;

    // On failure loadFinish stays false and noticeData keeps its earlier value.
    if (!string.IsNullOrEmpty(www.error))
    {
      Debug.LogWarning("Load Notice Failed " + www.error);
      yield break;
    }

    instance.noticeData = www.text;

    instance.loadFinish = true;
    if (!PureSingleton<UIMainCityDataMgr>.instance.isGameing)
    {
      MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.LoginNotice);
    }
    www.Dispose();
  }
}
