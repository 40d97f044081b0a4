/*
 * Network wait panel. InitData sets the countdown from its argument and hides the spinner root.
 * Each update counts the timer down and the show timer up in real time. The spinner appears once
 * the panel has been shown for more than 2 seconds. When the countdown reaches zero,
 * GameConnect.Relogin is called once per showing, guarded by notifyRelogin.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// 网络阻塞界面
///</summary>
public class UiWaitingPanel : UIBasePanel
{
    /// <summary>
    /// 阻塞时间为超时时间
    /// </summary>
    float timer = 0;

    /// <summary>
    /// 防止闪屏，显示超过2s再转
    /// </summary>
    float showAnimTimer = 0f;

    /// <summary>
    /// 转圈的根节点
    /// </summary>
    GameObject animRoot;

    /// <summary>
    /// 阻塞时间超时，是否通知重登
    /// </summary>
    bool notifyRelogin = false;

    // Invoke on creat this panel 
    protected override void OnBindPanelElements() 
	{
        animRoot = transform.Find("SE_Loading").gameObject;
	}

    protected override void InitPanelProperty() 
	{
        this.m_PanelProperty.panelType = UIFramework.UIPanelType.Waiting;
        this.m_PanelProperty.bgMode = UIPanelBgMode.None;
	}

    // Invoke when the target panel had shown
    public override void InitData(object par) 
	{
        if (par != null)
        {
            // The argument must be a boxed float. A null argument keeps the timer's previous
            // value.
            timer = (float)par;
        }
        animRoot.SetActive(false);
	}

    protected override void OnShowPanel()
    {
        showAnimTimer = 0;
        notifyRelogin = false;
    }

    protected override void OnUpdate()
    {
        timer -= RealTime.deltaTime;
        showAnimTimer += RealTime.deltaTime;
        if (showAnimTimer>2 && !animRoot.activeSelf)
        {
            animRoot.SetActive(true);
        }
        // Example: with 15 passed, relogin fires on the first update after 15 seconds of real
        // time, and the spinner has been visible since just past 2 seconds.
        if(timer <= 0 && !notifyRelogin)
        {
            GameConnect.Relogin();
            notifyRelogin = true;
        }
    }

}
