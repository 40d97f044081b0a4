/*
 * Shows a world-boss battle result: UpdateView activates the view, lets an inner UIWinView on the
 * donghua child show the reward items and cards, and writes the player's damage into HitNum.
 */
using UnityEngine;

public class UIBossFightView 
{
    internal GameObject go;
    UILabel hitNum;
    UIWinView winView;

    public UIBossFightView(GameObject go)
    {
        this.go = go;
        this.hitNum = GameObjectUtil.FindChildComponent<UILabel>(go, "HitBy/HitNum");
        winView = new UIWinView(GameObjectUtil.FindChild(go, "donghua"));
    }

    internal void UpdateView(UIWorldBossNetVo.BossBattleEndSVo battleEnd)
    {
        go.SetActive(true);
        winView.UpdateView(battleEnd);
        hitNum.text = battleEnd.myDamage.ToString();
    }

    internal void HideView()
    {
        go.SetActive(false);
    }
}
