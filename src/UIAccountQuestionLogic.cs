/*
 * Handles the dialog that binds a security question and answer to the account. It clears the
 * inputs on close, toggles the preset question list, and sends the bind request once the inputs
 * pass a check. The server reply is handled elsewhere, in the BIND_QUESTION branch of the account
 * reception.
 */
using UnityEngine;

public class UIAccountQuestionLogic : UIBaseLogic<UIAccountQuestionPanel>
{
    public UIAccountQuestionLogic()
            : base()
    {
    }

    protected override void InitPanel()
    {
        // Clearing both inputs before hiding means a reopened dialog shows no stale question or
        // answer.
        panel.OnClose = delegate(UnityEngine.GameObject g)
        {
            panel.InputYouAn.value = string.Empty;
            panel.InputYouQu.value = string.Empty;
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.AccountQuestion);
        };

        panel.OnConfirm = delegate(UnityEngine.GameObject g)
        {
            // Question and answer are passed to VerifyInputLength with 6 and 50. The bind request
            // is sent only when it returns true.
            if (VerifyInputUtil.VerifyInputLength(panel.InputYouQu.value, panel.InputYouAn.value, 6, 50, true))
            {
                UIAccountRequest.BindAccountQuestion(panel.InputYouQu.value, panel.InputYouAn.value);
            }
        };

        // Each click flips the preset list, so one click opens it and the next closes it.
        panel.OnQuestionSelect = delegate(UnityEngine.GameObject g)
        {
            panel.QuickQues.SetActive(!panel.QuickQues.activeSelf);
        };
    }
}
