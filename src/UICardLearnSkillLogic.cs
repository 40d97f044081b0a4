/*
 * Handles the learn-skill panel. The learn button checks that a monster is picked and has reached
 * its career's max level. It asks for confirmation when the target skill slot already holds a
 * skill, then sends the contract request and hides the panel.
 */
using UnityEngine;

public class UICardLearnSkillLogic : UIBaseLogic<UICardLearnSkillPanel>
{
    protected override void InitPanel()
    {
        panel.OnLearn = (GameObject g) =>
        {
            if (panel.OnSelectMonster == null) return;
            // A monster below its career max level cannot be used; the error prompt is shown and
            // nothing is sent.
            if (panel.OnSelectMonster.level < panel.OnSelectMonster.CareerCfg.maxLevel)
            {
                UIDialog.Show("ui_card_errorLevel");
                return;
            }

            // A nonzero skill id at the chosen index means the slot is occupied, so the player
            // confirms before Learn runs.
            if (panel.card.skill[panel.index] != 0)
            {
                UIDialog.ShowTwoBtn("ui_card_haveSkillTips", Learn);
            }
            else
            {
                Learn();
            }
        };


        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<UICardItem>(EMessage.Card_Item_OnClick, panel.OnItemClick);
            MessageCenter.AddMessage<CardVo>(EMessage.Card_Item_OnSelect, panel.OnItemSelcet);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<UICardItem>(EMessage.Card_Item_OnClick, panel.OnItemClick);
            MessageCenter.RemoveMessage<CardVo>(EMessage.Card_Item_OnSelect, panel.OnItemSelcet);
        };
    }

    void Learn()
    {
        UICardRequest.Contract(panel.card.onlyId, panel.OnSelectMonster.onlyId, panel.index);
        Hide();
    }

}
