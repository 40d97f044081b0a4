/*
 * Decides whether the login notice panel may open, and on confirm remembers the day the player
 * chose not to see it again.
 */
using System;
using UnityEngine;

public class UILoginNoticeLogic : UIBaseLogic<UiLoginNoticePanel>
{
  public override void Show(UIFramework.EPanelID mPanelId, object[] mData = null)
  {
    // Shows nothing if the notice was dismissed for today's day of month, if no notice text has
    // loaded, or during gameplay.
    if (DateTime.Now.Day == SettingData.setting.lastShowDay || StringUtil.isEmpty(LoginNoticeMgr.instance.noticeData) || PureSingleton<UIMainCityDataMgr>.instance.isGameing)
    {
      return;
    }
    base.Show(mPanelId, mData);
  }

  protected override void InitPanel()
  {
    panel.OnConfirmClick = a =>
    {
      if (panel.noPromptToggle.value)
      {
        SettingData.setting.lastShowDay = DateTime.Now.Day;
      }
      else
      {
        // Zero matches no day of month (1 to 31), so the notice returns at the next login.
        SettingData.setting.lastShowDay = 0;
      }
      Hide();
    };
    panel.OnNoPromptToggle = new EventDelegate(delegate{});
  }
}
