/*
 * Wires the role creation panel: showing it records a mission-begin event, confirm validates the
 * name length and sends a create request, and random fills in a generated name.
 */
using UnityEngine;
using UIFramework;

public class UICreateRoleLogic : UIBaseLogic<UICreateRolePanel>
{
    public override void Show(EPanelID mPanelId, object[] mData = null)
    {
        base.Show(mPanelId, mData);
        TDGAMission.OnBegin("创建角色");
    }
    protected override void InitPanel()
    {

        panel.OnCreate = (GameObject g) =>
        {
            // Length limits come from WorldRule; the head sent is whichever item the panel
            // currently has selected.
            if (VerifyInputUtil.VerifyInputLength(panel.NameInput.value, WorldRule.player_change_name_shortLength, WorldRule.player_change_name_longLength, true))
            {
                UIRoleRequest.CreateRole(panel.OnSelect.curCfg.id, panel.OnSelect.curCfg.icon, panel.NameInput.value.Trim());
            }
        };

        panel.OnRandom = (GameObject g) =>
        {
            panel.NameInput.value = BaseCfgHelper<RandomNameCfgHelper, RandomNameCfg>.instance.GetRangeName();
        };

    }


}
