/*
 * One clickable entry in the preset question list. Clicking it copies its label text into the
 * owning panel's question input and collapses the list.
 */
using UnityEngine;

public class UIAccountQuestionItem
{
    internal UILabel QuestionText;

    public UIAccountQuestionItem(GameObject go, UIAccountQuestionPanel parent)
    {
        QuestionText = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");

        // The closure keeps the parent panel, so every item writes into the same InputYouQu field.
        MyEventListener.Get(go).onClick = delegate(GameObject g)
        {
            parent.InputYouQu.value = QuestionText.text;
            parent.QuickQues.SetActive(false);
        };
    }
}
