/*
 * Base for card views: UpdateView stores the card locally and in the shared UICardDataMgr, then
 * calls ShowView; the parent panel is optional.
 */
using UnityEngine;

public abstract class UICardBaseView : UIBaseView
{
    internal UIFramework.UIBasePanel parent;
    internal CardVo card;

    public UICardBaseView(GameObject go, UIFramework.UIBasePanel parent = null) : base(go)
    {
        this.parent = parent;
    }

    public void UpdateView(CardVo card)
    {
        this.card = card;
        PureSingleton<UICardDataMgr>.instance.card = card;
        ShowView();
    }
}
