/*
 * Shows the first-top-up reward. The button text depends on whether the player has already topped
 * up, and the reward slots are filled from the drop group named in WorldRule. ShowCard moves the
 * card queue forward and closes this panel. The reward button goes to a delegate assigned
 * elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;
using SynoLio.Square;

public class UIFirstTopupPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnGetReward;
    UILabel label;

    List<UIBagItem> ItemList = new List<UIBagItem>();

    public UIFirstTopupPanel()
    {
    }

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        // The label on the reward button, retitled on every show.
        label = transform.Find("GetBtn/Label").GetComponent<UILabel>();
        Transform parent = transform.Find("Panel/Grid");
        // Slot children are numbered from 0 here. For example, 3 children are read as PART_Item0,
        // PART_Item1 and PART_Item2.
        for (int i = 0; i < parent.childCount; ++i)
        {
            ItemList.Add(new UIBagItem(GameObjectUtil.FindChildGO(parent, "PART_Item" + i)));
        }
    }

    protected override void OnShowPanel()
    {
        // Both states are cast to int because they are different enum types. Not_FirstChange
        // selects the first-change text, and every other state shows the collect text.
        label.text = (int)UIFirstTopupDataMgr.instance.state == (int)UIFirstTopupNetVo.FirstChangeState.Not_FirstChange ? Language.text("ui_first_change_state") : Language.text("ui_mail_Get");
        List<DropOutCfg> temp = BaseCfgHelper<DropOutCfgHelper, DropOutCfg>.instance.GetByGroup(WorldRule.Topup_firsttime);



        for (int i = 0; i < ItemList.Count; i++)
        {
            // Extra slots are hidden. A row with a non-zero itemId is shown as an item, otherwise
            // a non-zero cardId is shown as a card, and a row with both at 0 leaves the slot as it
            // was.
            if (temp.Count > i)
            {
                if (temp[i].itemId != 0)
                {
                    ItemList[i].UpdateItem(temp[i]);
                }
                else if (temp[i].cardId != 0)
                {
                    ItemList[i].UpdateCard(temp[i].cardId);
                }
            }
            else
            {
                ItemList[i].go.SetActive(false);
            }
        }
    }
    /// <summary>
    /// The next card is requested before this panel is hidden.
    /// </summary>
    public void ShowCard()
    {
        UIGetCardDatMgr.instance.GetNext();
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.FirstTopup);
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("GetBtn").gameObject).onClick = OnGetReward;
    }

    /// <summary>
    /// The empty body replaces the base implementation, so the base hide behaviour does not run for
    /// this panel.
    /// </summary>
    protected override void OnHidePanel()
    {

    }
}
