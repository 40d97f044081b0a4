/*
 * Modal dialog panel that shows a UIDialogData. InitData stores the data, and OnShowPanel fills in
 * the message, configures the buttons through the overridable SetBtn and starts an optional
 * countdown. The buttons and the close button are found by child path during binding and wired in
 * AddDelegate. Every button handler hides the panel before running its callback.
 */
using UnityEngine;
using UIFramework;
using System.Collections;

public class UIDialogPanel : UIBasePanel
{
	private UIDialogData data;
	private UILabel labelText;
	private UILabel counter;
    private UIButton btnclose;
	protected EventDelegate.Callback onBtnClick;
	private EventDelegate.Callback onCancelClick;

	private UIGrid grid;
	protected GameObject[] Buttons = new GameObject[2];
    protected UILabel[] ButtonsLab = new UILabel[2];

	protected override void InitPanelProperty()
	{
		m_PanelProperty.panelType = UIPanelType.Dialog;
		m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
	}

	protected override void OnBindPanelElements()
	{
		labelText = transform.Find ("Label").GetComponent<UILabel> ();
		counter = transform.Find ("Counter").GetComponent<UILabel>();
        btnclose = transform.Find("Close").GetComponent<UIButton>();
        grid = this.transform.Find("Grid").GetComponent<UIGrid>();
        // Each grid child fills one slot of the two-element arrays, so the grid must hold at most
        // two children, named Btn_0 and Btn_1.
        int count = grid.transform.childCount;
		for(int i = 0; i < count; i++)
		{
			Buttons[i] = transform.Find ("Grid/Btn_" + i).gameObject;
			ButtonsLab[i] = Buttons[i].GetComponentInChildren<UILabel>();
		}
        
	}
	
	protected override void AddDelegate()
	{
		MyEventListener.Get (Buttons[0]).onClick = OnClickButton;
		if(Buttons.Length > 1 && Buttons[1] != null)
		{
			MyEventListener.Get (Buttons[1]).onClick = OnCancelClick;
		}
        MyEventListener.Get(btnclose.gameObject).onClick = OnClickScreen;
	}

	public override void InitData (object par)
	{
		data = par as UIDialogData;
	}

	protected virtual void SetBtn(UIDialogData data)
	{
		onBtnClick = data.onOKClick;
		onCancelClick = data.onCancelClick;
		// An empty OK label hides both buttons and centres the message.
		if(string.IsNullOrEmpty(data.Btn_Yes))
		{
            labelText.pivot = UIWidget.Pivot.Center;
            for (int i = 0; i < 2;i++ )
            {
                Buttons[i].gameObject.SetActive(false);
            } 
		}
		else
		{
			Buttons [0].gameObject.SetActive (true);
			ButtonsLab [0].text = Language.text (data.Btn_Yes);
			Buttons [1].gameObject.SetActive (!string.IsNullOrEmpty(data.Btn_No));
			ButtonsLab [1].text = Language.text (data.Btn_No);
            // The close button, which only hides the panel, appears only when HaveQuit is set.
            btnclose.gameObject.SetActive(data.HaveQuit);
			grid.repositionNow = true;
			MyEventListener.Get(base.gameObject).onClick = null;
		}
	}

	void OnClickButton(GameObject go)
	{
		Hide();
		if (onBtnClick != null)
			onBtnClick();

	}
	
	void OnCancelClick(GameObject go)
	{
		Hide();
		if (onCancelClick != null)
			onCancelClick();
	}

    void OnClickScreen(GameObject go)
    {
        Hide();
    }

	public void SetCounter(int time = 0)
	{
		if (time<=0)
		{
			counter.gameObject.SetActive(false);
			return;
		}
		StartCoroutine (_SetConter (time));
	}

	/// <summary>
	/// Counts down by one per second, so 3 shows 3, 2 and 1, then shows 0 for 0.2 seconds before
	/// hiding the panel.
	/// </summary>
	IEnumerator _SetConter(int time)
	{
		counter.gameObject.SetActive (true);
		while (time > 0) 
		{
			counter.text = time.ToString ();
			yield return new WaitForSeconds (1);
			time--;
		}
		counter.text = time.ToString ();
		yield return new WaitForSeconds (0.2f);
		Hide ();
	}

	public override void BgClickEvent ()
	{
		// Background clicks close the dialog only when it has no OK or cancel callback, so a
		// dialog that carries a choice needs a button press.
		if (onBtnClick == null && onCancelClick == null)
			base.BgClickEvent ();
	}

	protected override void OnShowPanel()
	{
		labelText.text = Language.text (data.Text);
		SetBtn(data);
		SetCounter (data.Counter);
	}
}
