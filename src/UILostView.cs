
/// <summary>
/// Reward view for defeats that adds a NothingLabel. The parameterless UpdateView always hides the
/// grid and shows the label. For PK results the grid shows only when Items is non-empty, and the
/// label shows otherwise.
/// </summary>
public class UILostView : UIWinView
{
    UnityEngine.GameObject NothingLabel;
    public UILostView(UnityEngine.GameObject go) : base(go)
    {
        NothingLabel = GameObjectUtil.FindChild(go, "NothingLabel");
    }

    public void UpdateView()
    {
        ShowView();
        grid.gameObject.SetActive(false);
        NothingLabel.SetActive(true);
    }

    internal override void UpdateView(battle.PKBattleNetVo.PushBattleResult result)
    {
        base.UpdateView(result);
        grid.gameObject.SetActive(result.Items.Count > 0);
        NothingLabel.SetActive(result.Items.Count == 0);
    }
}
