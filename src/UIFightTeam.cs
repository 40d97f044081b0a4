/*
 * Drives one army-wave row in the country battle bar. UpdateItem binds the row to a wave number
 * and fills it from CountryBattleDataMgr's pushInit.ourarmy. The fight panel later calls
 * SetInBattle, RefreshNum or Gray as that wave enters battle, loses members or is passed. The wave
 * field is the value the panel matches against the current creation index.
 */
using UnityEngine;

public class UIFightTeam
{
    internal int wave;
    private GameObject go;
    private UITexture playerIcon;
    private UILabel playerName;
    private GameObject InBattle;
    private UILabel CardNum;

    public UIFightTeam(GameObject go)
    {
        this.go = go;
        playerIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "Texture");
        playerName = GameObjectUtil.FindChildComponent<UILabel>(go, "PlayerName");
        InBattle = GameObjectUtil.FindChild(go, "InBattle");
        CardNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Card/CardNum");
    }

    public void UpdateItem(int wave)
    {
        this.wave = wave;
        go.SetActive(true);
        // The first count is the number of ourarmy entries tagged with this wave; for example,
        // three cards with wave 1 give GetNum(3).
        CardNum.text =
            UICardUtil.GetNum(
                PureSingleton<battle.CountryBattleDataMgr>.instance.pushInit.ourarmy.FindAll(a => a.wave == wave)
                    .Count);
        // The icon and the player name come from the first ourarmy entry of this wave.
        battle.BattleCardVo card =
            PureSingleton<battle.CountryBattleDataMgr>.instance.pushInit.ourarmy.Find(a => a.wave == wave);
        playerIcon.mainTexture = AssetMgr.LoadIcon(card.playerIcon);
        playerName.text = card.playerName;
        InBattle.SetActive(false);
    }

    public void Hide()
    {
        go.SetActive(false);
    }

    public void Gray()
    {
        // A passed wave shows a count of zero.
        CardNum.text = UICardUtil.GetNum(0);
        ColorUtil.Gray(go,true);
        InBattle.SetActive(false);
    }

    public void SetInBattle()
    {
        InBattle.SetActive(true);
    }

    internal void RefreshNum()
    {
        // After the first fill, the count comes from a different source: every role in
        // HBattleActorMgr.roleList whose actorInfo.isDeath is false, not just the entries tagged
        // with this wave.
        CardNum.text =
            UICardUtil.GetNum(
                PureSingleton<battle.HBattleActorMgr>.instance.roleList.FindAll(a => !a.actorInfo.isDeath).Count);
    }
}
