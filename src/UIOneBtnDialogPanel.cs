/*
 * Variant of UIDialogPanel whose SetBtn shows and labels only the first button and keeps just the
 * OK callback.
 */
using UnityEngine;

public class UIOneBtnDialogPanel : UIDialogPanel
{
    protected override void SetBtn(UIDialogData data)
    {
        this.onBtnClick = data.onOKClick;
        Buttons[0].gameObject.SetActive(true);
        ButtonsLab[0].text = Language.text(data.Btn_Yes);
        MyEventListener.Get(base.gameObject).onClick = null;
    }
}
