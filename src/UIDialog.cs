/*
 * Static front end for pop-up messages. The Show and ShowTwoBtn overloads all funnel into the
 * private Show, which packs the arguments into UIDialogData and opens the Dialog panel, while
 * ShowOneBtn opens the one-button panel. Floating texts go through JustShowText, which queues
 * messages while earlier ones are still animating; CheckText then drains that queue one message
 * per timer tick.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;
/// <summary>  
/// 静态调用，弹出提示框  
/// </summary> 
public class UIDialog
{
	/// <summary>
	/// Texts waiting for the floating-text panel to free up; shared across all calls and drained
	/// only by CheckText.
	/// </summary>
	static Queue<string> TextQueue = new Queue<string>();

	#region 对外借口函数
	/// <summary>
	/// 可显示倒数计时的对话框
	/// </summary>
	/// <param name="text"></param>
	/// <param name="counter"></param>
	public static void Show(string text, int counter)
	{
		// Passes no button keys or callbacks; a counter above zero makes the panel show a
		// countdown and hide itself when it reaches zero.
		Show(text, string.Empty, string.Empty, null, null, counter, false);
	}

	public static void Show(string text)
	{
		Show(text, string.Empty, string.Empty, null, null, 0, false);
	}

	/// <summary>
	/// 一个按钮的对话框
	/// </summary>
	/// <param name="text"></param>
	/// <param name="btn_yes">按钮上的文字表现</param>
	/// <param name="click"></param>
	public static void ShowOneBtn(string text, string btn_yes, EventDelegate.Callback click)
	{
		var data = new UIDialogData(text, btn_yes, string.Empty, click, null, 0, false);
		UIManager.Instance.ShowPanel<UIOneBtnDialogPanel>(EPanelID.OneBtnDialog, new object[] { data });
	}

	/// <summary>
	/// 一个按钮的对话框，并且不执行任何操作
	/// </summary>
	/// <param name="text"></param>
	public static void ShowOneBtn(string text)
	{
		// "ui_yes" is a language key, translated inside UIDialogData.
		ShowOneBtn(text, "ui_yes", null);
	}

	/// <summary>
	/// 一个按钮的对话框，自定义按钮文字，并且不执行任何操作
	/// </summary>
	/// <param name="text"></param>
	/// <param name="btn_yes">按钮上的文字表现</param>
	public static void ShowOneBtn(string text, string btn_yes)
	{
		ShowOneBtn(text, btn_yes, null);
	}

	/// <summary>
	/// 一个按钮的对话框，执行操作
	/// </summary>
	/// <param name="text"></param>
	/// <param name="click"></param>
	public static void ShowOneBtn(string text, EventDelegate.Callback click)
	{
		ShowOneBtn(text, "ui_yes", click);
	}

	/// <summary>
	/// 点了btn_yes执行click_yes,点了btn_no执行click_no
	/// </summary>
	/// <param name="text"></param>
	/// <param name="btn_yes"></param>
	/// <param name="btn_no"></param>
	/// <param name="click_yes"></param>
	/// <param name="click_no"></param>
	/// <param name="haveQuit"></param>
	public static void ShowTwoBtn(string text, string btn_yes = "ui_yes", string btn_no = "ui_no", EventDelegate.Callback OKclick = null, EventDelegate.Callback CancelClick = null,int counter = 0, bool haveQuit = false)
	{
		Show(text, btn_yes, btn_no, OKclick, CancelClick, counter, haveQuit);
	}

	/// <summary>
	/// 点了btn_yes执行click_yes,点了btn_no执行click_no,支持时间倒数
	/// </summary>
	/// <param name="text"></param>
	/// <param name="OKclick"></param>
	/// <param name="CancelClick"></param>
	/// <param name="counter"></param>
	public static void ShowTwoBtn(string text,EventDelegate.Callback click,EventDelegate.Callback CancelClick,int counter)
	{
		ShowTwoBtn(text, "ui_yes", "ui_no", click, CancelClick, counter, false);
	}

	/// <summary>
	/// 点了btn_yes执行click_yes,点了btn_no执行click_no
	/// </summary>
	/// <param name="text"></param>
	/// <param name="OKclick"></param>
	/// <param name="CancelClick"></param>
	public static void ShowTwoBtn(string text, EventDelegate.Callback OKclick = null, EventDelegate.Callback CancelClick = null)
	{
		ShowTwoBtn(text, "ui_yes", "ui_no", OKclick, CancelClick, 0, false);
	}

	/// <summary>
	/// Single sink for the two-button variants; the data is wrapped in an object array as the
	/// panel's open parameter.
	/// </summary>
	private static void Show(string text, string btn_yes, string btn_no, EventDelegate.Callback OKclick, EventDelegate.Callback CancelClick, int counter, bool haveQuit = false)
	{
		var data = new UIDialogData(text, btn_yes, btn_no, OKclick, CancelClick, counter, haveQuit);
		UIManager.Instance.ShowPanel<UIDialogPanel>(EPanelID.Dialog, new object[] { data });
	}

    /// <summary>
    /// 显示临时的飘字
    /// </summary>
    /// <param name="text"></param>
    public static void JustShowText(string text)
    {
        var panel=UIManager.Instance.GetPanel(EPanelID.LabDialog);
        if (panel!=null)
        {
             var logic= panel as UITextDialogPanel;
            // If the text panel already has lines in flight, the new text waits in the queue and a
            // looping timer with interval 500 calls CheckText to release it; otherwise the text is
            // shown at once.
            if (logic.DoingLabel.Count>0)
            {
                 TextQueue.Enqueue(text);
                 TimerManager.instance.DoLoop(500, CheckText);
                 return;
            }
        }
        UIManager.Instance.ShowPanel<UITextDialogPanel>(EPanelID.LabDialog, new object[] { text });
    }

	/// <summary>
	/// Timer callback: each tick shows the next queued text, and once the queue is empty and the
	/// panel has no animating lines, it unregisters itself from the timer.
	/// </summary>
	public static void CheckText()
	{
		if (TextQueue.Count == 0)
		{
			var panel = UIManager.Instance.GetPanel(EPanelID.LabDialog);
			if (panel != null)
			{
				var logic = panel as UITextDialogPanel;
				if (logic.DoingLabel.Count == 0)
				{
					TimerManager.instance.RemoveHandler(CheckText);
				}
			}
			return;
		}
		UIManager.Instance.ShowPanel<UITextDialogPanel>(EPanelID.LabDialog, new object[] { TextQueue.Dequeue() });
	}

	/// <summary>
	/// Discards queued texts that are not yet shown; lines already animating are unaffected.
	/// </summary>
	public static void RemoveAllText()
	{
		if (TextQueue!=null)
		{
			TextQueue.Clear();
		}
	}

    public static void Hide()
    {
        // Targets the Dialog panel ID only; one-button dialogs are opened under
        // EPanelID.OneBtnDialog.
        UIManager.Instance.ClosePanel(EPanelID.Dialog);
    }
    #endregion
    
    /// <summary>
    /// Shows one floating text per rewarded card, then one per item stack with its count, each
    /// through the queueing overload, so a reward of 2 cards and 3 items yields 5 texts in that
    /// order.
    /// </summary>
    internal static void JustShowText(RewardResultVo rewardResultVo)
    {
        for (int i = 0; i < rewardResultVo.cards.Count; i++)
        {
            JustShowText(Language.text("ui_reward_cardTips",rewardResultVo.cards[i].GetCard().Name));
        }
        for (int i = 0; i < rewardResultVo.items.Count; i++)
        {
            JustShowText(Language.text("ui_reward_tips",rewardResultVo.items[i].GetItem().name,rewardResultVo.items[i].num));
        }
    }
}
