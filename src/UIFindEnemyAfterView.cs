/*
 * Shows the opponent found by PvP matchmaking and offers two actions. Searching again first checks
 * that the player can pay WorldRule.repeat_match_cost in gold, then posts PvP_Find_Again. Fighting
 * sends the battle request and posts Hide_View for the FindEnemy panel. UpdateView(player) stores
 * the opponent and calls ShowView, and the parameterless UpdateView fills the labels from the
 * stored opponent.
 */
using battle;
using UnityEngine;
using UIFramework;

public class UIFindEnemyAfterView : UIBaseView
{
    private PKBattleNetVo.MatchedPlayerVo player;
    private UILabel EnemyCityName;
    private UILabel EnemyCityLv;
    private UITexture CityIcon;
    private UILabel EnemyFight;
    private UISprite Workshop;
    private UISprite Ashram;
    private UILabel FindAgainCost;

    public UIFindEnemyAfterView(GameObject go) : base(go)
    {
        EnemyCityName = GameObjectUtil.FindChildComponent<UILabel>(go, "EnemyCityName");
        EnemyCityLv = GameObjectUtil.FindChildComponent<UILabel>(go, "EnemyCityLv");
        CityIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "CityIcon/Texture");
        EnemyFight = GameObjectUtil.FindChildComponent<UILabel>(go, "EnemyFight/Vale");
        Workshop = GameObjectUtil.FindChildComponent<UISprite>(go, "Workshop/Jindu/tiao");
        Ashram = GameObjectUtil.FindChildComponent<UISprite>(go, "Ashram/Jindu/tiao");
        MyEventListener.Get(GameObjectUtil.FindChild(go, "BackBtn")).onClick = g =>
        {
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Gold, WorldRule.repeat_match_cost, true))
            {
                MessageCenter.PostMessage(EMessage.PvP_Find_Again);
            }
        };
        MyEventListener.Get(GameObjectUtil.FindChild(go, "FightBtn")).onClick = g =>
        {
            PKBattleRequest.Battle(true);
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.FindEnemy);
        };
        FindAgainCost = GameObjectUtil.FindChildComponent<UILabel>(go, "BackBtn/Sprite/Label");
    }

    public void UpdateView(battle.PKBattleNetVo.MatchedPlayerVo player)
    {
        // The cost label is set again on every call, so the current repeat_match_cost is shown
        // each time the view opens.
        FindAgainCost.text = WorldRule.repeat_match_cost.ToString();
        this.player = player;
        ShowView();
    }

    public override void UpdateView()
    {
        // With no stored opponent, the view shows empty texts, level 1, no icon and empty bars.
        if (player == null)
        {
            EnemyCityName.text = string.Empty;
            EnemyCityLv.text = Language.text("UI_TopBar_Lv", 1);
            CityIcon.mainTexture = null;
            EnemyFight.text = string.Empty;
            Workshop.fillAmount = 0;
            Ashram.fillAmount = 0;
        }
        else
        {
            EnemyCityName.text = player.playerName;
            EnemyCityLv.text = Language.text("UI_TopBar_Lv", player.level);
            CityIcon.mainTexture = AssetMgr.LoadIcon(player.icon);
            EnemyFight.text = player.power.ToString();
            // The numerator is cast to float so the bar fraction is computed in floating point;
            // for example, 300 of 1200 gives 0.25.
            Workshop.fillAmount = (float) player.currGoldAccum/player.maxGoldAccum;
            Ashram.fillAmount = (float) player.currExpAccum/player.maxExpAccum;
        }
    }
}
