/*
 * Wires the equip and crystal change panel. The change button hides the panel, then either shows a
 * prompt when nothing is selected or sends the equip or crystal request. While the panel observes,
 * bag item click and select messages keep the highlighted item and the panel's selected id in
 * step.
 */
using UnityEngine;

public class UICardChangeEquipLogic : UIBaseLogic<UICardChangeEquipPanel>
{
    protected override void InitPanel()
    {
        panel.OnChange = (GameObject g) =>
        {
            // The panel is hidden before any check, so the select-please prompt path also closes
            // it.
            Hide();

            if (panel.selectID == 0)
            {
                if (panel.ViewType == 0)
                    UIDialog.Show("ui_card_equip_selectPlease");
                else if (panel.ViewType == 1)
                    UIDialog.Show("ui_card_crystal_selectPlease");
                return;
            }

            if (panel.ViewType == 0)
            {
                // Replacing an item already in the slot (beforeID nonzero) asks for confirmation
                // first; an empty slot is changed at once.
                if (panel.beforeID != 0)
                {
                    UIDialog.ShowTwoBtn(Language.text("ui_equip_change"), () =>
                    {
                        UICardRequest.ChangeEquip(panel.CurrentCard, panel.index, panel.selectID);
                    }, null);
                }
                else
                {
                    UICardRequest.ChangeEquip(panel.CurrentCard, panel.index, panel.selectID);
                }
            }
            else if (panel.ViewType == 1)
            {
                // The crystal request takes the item id before the slot index, the reverse of
                // ChangeEquip's argument order.
                UICardRequest.UpCrystalData(panel.CurrentCard, panel.selectID, panel.index);
            }

        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<UIBagItem>(EMessage.Bag_Item_OnClick, OnItemClick);
            MessageCenter.AddMessage<GoodsSVo>(EMessage.Bag_Item_OnSelect, OnItemSelect);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<UIBagItem>(EMessage.Bag_Item_OnClick, OnItemClick);
            MessageCenter.RemoveMessage<GoodsSVo>(EMessage.Bag_Item_OnSelect, OnItemSelect);
        };
    }

    private void OnItemSelect(GoodsSVo vo)
    {
        if (vo != null)
        {
            panel.SetSelect(vo.baseId);
        }
        else
        {
            // A null selection resets the selected id to 0, which the change handler treats as
            // nothing chosen.
            panel.SetSelect(0);

        }
    }
    private void OnItemClick(UIBagItem g)
    {
        // A click on a slot without goods leaves the current highlight unchanged.
        if (g.goodsVo != null)
        {
            panel.listView.SetAllNotSelect();
            g.SetSelected(true);
        }
    }
}
