/*
 * Displays the notice text stored by LoginNoticeMgr with an entrance tween. It also holds a
 * confirm button and a no-prompt toggle whose handlers come from the logic class.
 */
using UnityEngine;

public class UiLoginNoticePanel : UIFramework.UIBasePanel
{

  public UIEventListener.VoidDelegate OnConfirmClick;
  public EventDelegate OnNoPromptToggle;

  public UIToggle noPromptToggle;

  public UILabel logLabel;
  private TweenPosition tp;

  private string arrs;

  protected override void InitPanelProperty()
  {
    m_PanelProperty.panelType = UIFramework.UIPanelType.Fixed;
    m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.None;
  }

  protected override void OnBindPanelElements()
  {
    noPromptToggle = transform.Find("Toggle").GetComponent<UIToggle>();
    logLabel = transform.Find("Scroll View/Log1").GetComponent<UILabel>();
    tp = transform.GetComponent<TweenPosition>();
  }

  protected override void AddDelegate()
  {
    // The delegate's current value is copied here, so OnConfirmClick must be set before
    // AddDelegate runs; later changes to the field are not seen.
    MyEventListener.Get(transform.Find("ConfirmBtn").gameObject).onClick = OnConfirmClick;
    noPromptToggle.onChange.Add(OnNoPromptToggle);
  }

  protected override void OnShowPanel()
  {
    arrs = LoginNoticeMgr.instance.noticeData;

    NextFrame();
    tp.PlayForward();
    // Each showing starts with the no-prompt toggle unchecked.
    noPromptToggle.value = false;
  }


  void NextFrame()
  {
    logLabel.text = arrs;
  }

}
