using UnityEngine;
using UIFramework;
using System.Collections.Generic;

public class UIOpenMailPanel : UIBasePanel
{
    /// <summary>
    /// The delegate is copied into the Btn_Get listener when AddDelegate runs, so set OnGet before
    /// that point; assigning it later does not change the button.
    /// </summary>
    public UIEventListener.VoidDelegate OnGet;
    public UIEventListener.VoidDelegate OnClose;
    private UILabel MailName;
    internal EmailInfoVo data;
    private UILabel Content;
    private UIScrollView ContentView;
    private UILabel BtnLabel;
    /// <summary>
    /// RefreshLabel sets this to true when the mail has neither items nor cards, and to false
    /// otherwise.
    /// </summary>
    public bool isNull = false;
    /// <summary>
    /// Slots are reused across refreshes. The list only grows, and slots past the current count are
    /// hidden rather than removed.
    /// </summary>
    private List<UIBagItem> itemList = new List<UIBagItem>();
    private UIGrid tfGrid;
    public UIOpenMailPanel()
    {

    }
    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    protected override void OnBindPanelElements()
    {
        MailName = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "BJ/Title/MailName");
        Content = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "TextPanel/Label");
        ContentView = GameObjectUtil.FindChildComponent<UIScrollView>(this.transform, "TextPanel");
        BtnLabel = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Btn_Get/Label");
        tfGrid = GameObjectUtil.FindChildGO(this.transform, "ItemPanel/Grid").GetComponent<UIGrid>();
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(this.transform.Find("Btn_Get").gameObject).onClick = OnGet;
        MyEventListener.Get(this.transform.Find("CloseBtn").gameObject).onClick = OnClose;
    }
    public override void InitData(object par)
    {
        // The cast throws if par is not an EmailInfoVo. The panel's display code reads this field.
        data = (EmailInfoVo)par;
    }

    protected override void OnShowPanel()
    {
        // isNeedTurn: name and content are language keys, content formatted with paramList.
        MailName.text = data.isNeedTurn ? Language.text(data.name) : data.name;
        // When isNeedTurn is set, paramList must be non-null, because ToArray is called on it.
        Content.text = data.isNeedTurn ? Language.text(data.content, data.paramList.ToArray()) : data.content;
        RefreshData();
    }

    public void UpdateList()
    {
        int iteml = data.items == null ? 0 : data.items.Count;
        int cardl = data.cards == null ? 0 : data.cards.Count;
        // Items fill the first slots and cards follow them. For example, 2 items and 1 card give
        // count 3, with the card in slot 2.
        int count = iteml + cardl;
        if (data.isGetItem)
        {
            // Once the rewards have been collected, a count of zero makes the loop below hide
            // every slot.
            count = 0;
        }
        else
        {
            //создаем ичейки под них
            for (int i = itemList.Count; i < count; i++)
            {
                CreateItem();
            }
            if (data.items != null)
            {
                for (int i = 0; i < data.items.Count; i++)
                {
                    itemList[i].UpdateItem(data.items[i]);
                }
            }
            if (data.cards != null)
            {
                for (int i = 0; i < data.cards.Count; i++)
                {
                    itemList[i + iteml].UpdateCard(data.cards[i]);
                }
            }
        }
        // This hides slots left over from an earlier, larger mail. For example, with 5 pooled
        // slots and count 3, slots 3 and 4 are hidden.
        for (int i = count; i < itemList.Count; i++)
        {
            (itemList[i].go).SetActive(false);
        }
        // Setting this asks the grid to lay out its children again after slots were added or
        // hidden.
        tfGrid.repositionNow = true;
    }


    public void RefreshLabel()
    {

        if ((data.items == null || data.items.Count == 0) && (data.cards == null || data.cards.Count == 0))
        {
            BtnLabel.text = Language.text("ui_mail_Delete");
            isNull = true;
            return;
        }
        BtnLabel.text = data.isGetItem ? Language.text("ui_mail_Delete") : Language.text("ui_mail_Get");
        isNull = false;

    }

    public void RefreshData()
    {
        // RefreshLabel runs first, so isNull is already current when the list is rebuilt.
        RefreshLabel();
        UpdateList();
    }

    protected override void OnHidePanel()
    {
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }

    private void CreateItem()
    {
        // The grid's GameObject is passed to BagItemUtil.GetBagItem, and the returned slot is
        // appended to the pool.
        UIBagItem go = BagItemUtil.GetBagItem(this.tfGrid.gameObject);
        itemList.Add(go);
    }

}
