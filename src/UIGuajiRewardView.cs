/*
 * Shows one reward line per GuajiRewardData. An NGUI position tween slides the line in, a timer
 * holds it, and then the tween plays in reverse and the object is destroyed. isStart tells
 * OnFinished which direction just ended, because the same callback fires after both forward and
 * reverse plays.
 */
using System;
using UnityEngine;

public class GuajiRewardData
{
  internal bool isItem;
  internal int id;
  internal int num;
}

public class UIGuajiRewardItem : IDispose
{
  internal GameObject go;
  public UILabel info;
  public TweenPosition tween;

  bool isStart = true;
  public UIGuajiRewardItem(GameObject go)
  {
    this.go = go;
    info = GameObjectUtil.FindChildComponent<UILabel>(go, "DI/Panel/Label");
    tween = GameObjectUtil.FindChildComponent<TweenPosition>(go, "DI");
    tween.AddOnFinished(OnFinished);
  }

  public void UpdateItem(GuajiRewardData data)
  {
    if (data.isItem)
    {
      info.text = Language.text("ui_guaji_reward", BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(data.id).name, data.num);
    }
    else
    {
      info.text = Language.text("ui_guaji_reward", BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(data.id).Name, data.num);
    }
    isStart = true;
    tween.PlayForward();
  }

  public void OnFinished()
  {
    if (!isStart)
    {
      UnityEngine.Object.Destroy(go);
      return;
    }

    // The configured hold time is multiplied by 1000, so a setting of 3 passes 3000 to the timer.
    TimerBaseManager<TimerManager>.instance.DoOnce(WorldRule.guaji_getreward_time * 1000, new Handler(Back));
  }

  public void Back()
  {
    // Unity's null check is also true once the object is destroyed, so a late timer call does
    // nothing.
    if (go == null)
    {
      return;
    }
    isStart = false;
    tween.PlayReverse();
  }

  public void Dispose()
  {
    // Cancels a pending Back so no timer touches the item after disposal.
    TimerBaseManager<TimerManager>.instance.RemoveHandler(Back);
  }
}
