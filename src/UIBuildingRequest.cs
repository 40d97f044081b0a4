/*
 * Sends building upgrade requests, each showing the waiting indicator first. A normal upgrade also
 * closes the level-up tips panel before sending.
 */
using UIFramework;

public class UIBuildingRequest
{

    /// <summary>
    /// 建筑升级
    /// </summary>
    public static void BuildingUpgrade(BuildingType type)
    {
        UIWaiting.Show();
        UIBuildingNetvo.BuildingUpgradeCVo vo = new UIBuildingNetvo.BuildingUpgradeCVo();
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.BuildLevelTips);
        vo.type = type;
        GameSocket.SendMessage(ENetModule.BUILDING, (int)BuildingCmd.BUILDING_UPGRADE, vo);
    }
    /// <summary>
    /// 立即升级
    /// </summary>
    public static void UpgradeNow(BuildingType type)
    {
        UIWaiting.Show();
        UIBuildingNetvo.UpgradeNowCVo vo = new UIBuildingNetvo.UpgradeNowCVo();
        vo.type = type;
        GameSocket.SendMessage(ENetModule.BUILDING, (int)BuildingCmd.UPGRADE_NOW, vo, true);
    }
}
