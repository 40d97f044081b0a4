/*
 * Holds everything a dialog needs. The message and both button keys are run through Language.text
 * at construction, while callbacks, counter and the quit flag are stored as given. The
 * parameterless constructor leaves every field at its default, with Counter at 0.
 */
using UnityEngine;

/// <summary>  
/// 静态调用，弹出提示框数据  
/// </summary> 
public class UIDialogData
{
	public string Text;
	public string Btn_Yes;
	public string Btn_No;
	public EventDelegate.Callback onOKClick;
	public EventDelegate.Callback onCancelClick;
	public int Counter = 0;
	public bool HaveQuit;

	public UIDialogData(){}

	public UIDialogData(string text, string btn_yes, string btn_no, EventDelegate.Callback OKclick, EventDelegate.Callback cancelClick, int counter = 0, bool haveQuit = false)
	{
		this.Text = Language.text(text);
		this.Btn_Yes = Language.text(btn_yes);
		this.Btn_No = Language.text(btn_no);
		this.onOKClick = OKclick;
		this.onCancelClick = cancelClick;
		// HaveQuit is set from haveQuit here.
		this.HaveQuit = haveQuit;
		this.Counter = counter;
	}
}
