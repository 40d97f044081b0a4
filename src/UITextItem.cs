/*
 * Drives one floating text line. The constructor caches its label and tweens, and UpdateItem shows
 * the object, sets the translated text, logs it and restarts both tweens. SetCallBack hooks the
 * position tween's finish, which UITextDialogPanel uses to recycle the item.
 */
using UnityEngine;

public class UITextItem	
{
    internal GameObject go;
    private UILabel text;
    private TweenAlpha text_TA;
    private TweenPosition text_TP;

    public UITextItem(GameObject go)
	{
		this.go = go;
		this.text = go.GetComponent<UILabel> ();
		this.text_TA = go.GetComponent<TweenAlpha> ();
		this.text_TP = go.GetComponent<TweenPosition> ();
	}

	public void SetCallBack(EventDelegate.Callback callback)
	{
		text_TP.AddOnFinished(callback);
	}

	public void UpdateItem(string tips)
	{
		go.SetActive(true);
		text.text = Language.text (tips);
	  OutLog.Log(text.text);
		text_TA.ResetToBeginning();
		text_TP.ResetToBeginning();
		text_TA.PlayForward();
		text_TP.PlayForward();
	}
}
