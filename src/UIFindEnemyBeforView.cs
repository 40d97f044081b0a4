/*
 * Drives the pre-match part of the enemy search. A paid button starts a timer with a random delay,
 * and when it fires a match request is sent. While a search runs, the button is hidden, a rotation
 * tween plays and a looping timer adds trailing dots to the tip label. The isFinding flag, set
 * through UpdateView(bool), decides which of these the parameterless UpdateView does.
 */
using UnityEngine;
using UIFramework;

public class UIFindEnemyBeforView : UIBaseView
{
    internal bool isFinding;
    private UILabel FindText;
    private TweenRotation Tr;
    public GameObject FindBtn;
    private UILabel cost;

    public UIFindEnemyBeforView(GameObject go)
        : base(go)
    {
        FindBtn = GameObjectUtil.FindChild(go, "FindingBtn");
        FindText = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        cost = GameObjectUtil.FindChildComponent<UILabel>(go, "FindingBtn/Sprite/Label");
        MyEventListener.Get(FindBtn).onClick = g =>
        {
            // The click does nothing while a search is running, or when gold is below the
            // configured search cost.
            if (!isFinding && UIBagUtil.CheckMoneyEnough(MoneyType.Gold, WorldRule.pvp_find_enemy_cost, true))
            {
                FineEnemy();
            }
        };
        Tr = GameObjectUtil.FindChildComponent<TweenRotation>(go, "donghua/FX_ss/zhuang");
    }

    public void UpdateView(bool isStart)
    {
        FindBtn.SetActive(true);
        cost.text = WorldRule.pvp_find_enemy_cost.ToString();
        Tr.enabled = false;
        isFinding = isStart;
        ShowView();
    }

    /// <summary>
    /// 查找对手
    /// </summary>
    public void FineEnemy(bool isAgain = false)
    {
        if (!isAgain)
        {
            // The delay is drawn from the configured min/max range and multiplied by 1000 before
            // it reaches the timer; only the first search uses MatchPlayer.
            TimerBaseManager<TimerManager>.instance.DoOnce(Random.Range(WorldRule.find_enemy_time_min, WorldRule.find_enemy_time_max) * 1000, delegate
            {
                battle.PKBattleRequest.MatchPlayer();
            });
        }
        else
        {
            // A repeated search uses the same random delay but sends RepeatMatchPlayer instead.
            TimerBaseManager<TimerManager>.instance.DoOnce(Random.Range(WorldRule.find_enemy_time_min, WorldRule.find_enemy_time_max) * 1000, delegate
            {
                battle.PKBattleRequest.RepeatMatchPlayer();
            });
        }
        // The start message goes out at once, before the delayed match request fires.
        MessageCenter.PostMessage(EMessage.PVP_OnMatchPlayer_Start);
    }

    public override void UpdateView()
    {
        FindText.text = Language.text("ui_findEnemy_tips");
        if (isFinding)
        {
            FindBtn.SetActive(false);
            Tr.ResetToBeginning();
            Tr.PlayForward();
            // Each 200-tick loop calls ChangeFindText; the else branch removes the same handler
            // when the view is not searching.
            TimerBaseManager<TimerManager>.instance.DoLoop(200, ChangeFindText);
        }
        else
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(ChangeFindText);
        }
    }

    private void ChangeFindText()
    {
        string str = Language.text("ui_findEnemy_tips");
        int MaxLength = str.Length;
        // Example: with a 10-character tip, a dot is added each tick until the text reaches 16
        // characters, then it resets to the bare tip, so zero to six dots cycle.
        if (FindText.text.Length >= MaxLength + 6)
        {
            FindText.text = str;
        }
        else
        {
            FindText.text += ".";
        }
    }
}
