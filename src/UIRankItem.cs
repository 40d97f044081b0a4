/*
 * One leaderboard cell: it binds four child widgets once, then fills them from a RankVo each time
 * the grid assigns a row. Dispose drops the icon texture reference.
 */
using UnityEngine;

public class UIRankItem : GridPartItem<RankNetVo.RankVo>,IDispose
{
    private UITexture playerIcon;
    private UILabel cityName;
    private UILabel numbers;
    private UILabel num;
    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        // initArgs is not passed on to the base.
        base.OnBindItemElements(go, parent);
        playerIcon = go.transform.Find("PlayerCityIcon/Texture").GetComponent<UITexture>();
        cityName = go.transform.Find("CityName").GetComponent<UILabel>();
        numbers = go.transform.Find("Numbers").GetComponent<UILabel>();
        // Found through GameObjectUtil, unlike the three direct Find paths above.
        num = GameObjectUtil.FindChildComponent<UILabel>(go, "RankingNum");
    }

    public override void UpdateItem(RankNetVo.RankVo rankVo)
    {
        // The icon texture is loaded anew for every row the cell shows.
        playerIcon.mainTexture = AssetMgr.LoadIcon(rankVo.icon);
        cityName.text = rankVo.playerName;
        numbers.text = rankVo.value.ToString();
        num.text = rankVo.rank.ToString();
    }

    public void Dispose()
    {
        if (playerIcon != null)
            playerIcon.mainTexture = null;
    }
}
