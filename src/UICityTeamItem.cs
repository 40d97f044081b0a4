using UIFramework;
using UnityEngine;

/// <summary>
/// One player of a city's list (view UI_Principality/PART_CityTeam): name, fight, and in a city's
/// own list (isLookCityInfo) the contribution. The kick button shows when isCanKickOut is set; it
/// removes a defender from the city, or a member from the attack queue.
/// </summary>
public class UICityTeamItem : GridPartItem<UIPrincipalityNetVo.DefenseVo>
{
    UILabel name;
    UILabel fight;
    UILabel contribution;
    GameObject kickBtn;

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        name = GameObjectUtil.FindChildComponent<UILabel>(go, "Name");
        fight = GameObjectUtil.FindChildComponent<UILabel>(go, "Fight");
        contribution = GameObjectUtil.FindChildComponent<UILabel>(go, "Contribution");
        kickBtn = GameObjectUtil.FindChild(go, "KickBtn");
        MyEventListener.Get(kickBtn).onClick = (GameObject g) =>
        {
            if (data.isLookCityInfo)
            {
                UIPrincipalityRequest.PlayCity(data.playerId);
            }
            else
            {
                UIPrincipalityRequest.PlayRanks(data.playerId);
            }
        };
    }

    public override void UpdateItem(UIPrincipalityNetVo.DefenseVo vo)
    {
        name.text = vo.name;
        fight.text = vo.fight.ToString();
        contribution.gameObject.SetActive(vo.isLookCityInfo);
        contribution.text = vo.contribution.ToString();
        kickBtn.SetActive(vo.isCanKickOut);
    }
}
