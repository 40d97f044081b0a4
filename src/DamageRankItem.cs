/*
 * Displays one row of the world boss damage ranking: rank, player name and damage. A ranking entry
 * fills it through UpdateItem, while the player's own row is filled from a rank and damage pair
 * through UpdataMyDamege.
 */
using UIFramework;
using UnityEngine;

public class DamageRankItem:GridPartItem<UIWorldBossNetVo.DamageRankVo>,IDispose
{
	public UILabel Number;
	public UILabel Name;
	public UILabel HitNum;
    public GameObject Kill;
	public DamageRankItem()
	{
		
	}

    /// <summary>
    /// Binds at once with no parent panel, for rows that sit fixed in a panel rather than in a
    /// grid. The parameterless constructor leaves every UI field null until OnBindItemElements
    /// runs.
    /// </summary>
    public DamageRankItem(GameObject go, params object[] initArgs)
	{
		OnBindItemElements(go, null,initArgs );

	}

	public override void OnBindItemElements(UnityEngine.GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
	{
		base.OnBindItemElements(go, parent);
		Number= GameObjectUtil.FindChildComponent<UILabel>(go.transform, "NumberLabel");
		Name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "PlayerName");
		HitNum = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "HitNum/Num");
        Kill = GameObjectUtil.FindChildGO(go.transform, "KillICon");

    }

	public override void UpdateItem(UIWorldBossNetVo.DamageRankVo rankVo)
	{
		Number.text = rankVo.rank.ToString();
		Name.text = rankVo.name;
		HitNum.text = rankVo.damage.ToString();
	}

    public void UpdataMyDamege(int rank,int damage)
    {
        // A rank of 0 means the player has no place, so the localized not-ranked text replaces the
        // number. The name label is left as it was, and the kill icon is hidden.
        if (rank == 0)
        {
            Number.text = Language.text("ui_rank_not_rank");
        }
        else
        {
            Number.text = rank.ToString();
        }
       
        HitNum.text = damage.ToString();
        Kill.SetActive(false);
    }

	public void Dispose()
	{
	}
}
