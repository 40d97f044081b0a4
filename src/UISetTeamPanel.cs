/*
 * Lets the player pick a battle team from their cards. Clicking a card in the lower grid adds it
 * to BattleTeamMgr's temporary team, and clicking one in the upper grid removes it.
 * RefreshTeamMessage redraws the total fighting power, both grids, the team size against its cap
 * and the gold cost. The logic class calls it on TempTeam_Set messages. It reads the public isCost
 * and costNum fields when saving.
 */
using UIFramework;
using System;
using System.Linq;
using static GameType;
using UnityEngine;

public class UISetTeamPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnSave;
    public UIEventListener.VoidDelegate OnRule;
    private UILabel FightForce;
    private UILabel FightTeamNum;
    /// <summary>
    /// Upper grid of cards already in the temporary team; a click here removes the card.
    /// </summary>
    private LoopGrid<UICardItem, CardItemData> CurrentFight;
    /// <summary>
    /// Lower grid of all the player's cards; a click here adds the card.
    /// </summary>
    private LoopGrid<UICardItem, CardItemData> MyCards;
    private UILabel coinNum;
    /// <summary>
    /// Gold per team member, set only for the two task battle types.
    /// </summary>
    public int costNum;
    private GameObject Cost;
    private BattleType type;
    public bool isCost;
    private UILabel btnLabel;
    private GameObject ExplainBtn;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        FightForce = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/zhanli/Label");
        FightTeamNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/Duiwu/Label");
        coinNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "CostCoin/CostCNum");
        Cost = GameObjectUtil.FindChildGO(transform, "CostCoin"); 
        CurrentFight = new LoopGrid<UICardItem, CardItemData>(GameObjectUtil.FindChildGO(transform, "CurrentTeamPanel/Grid"), "UI_Card/PART_Card", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "CurrentTeamPanel"));
        CurrentFight.SetGridMessage(110, 110, 5);
        var natrue = new CardItemNture(true, true, OnCurrentFightItemClick);
        CurrentFight.SetInitArgs(natrue);

        MyCards = new LoopGrid<UICardItem, CardItemData>(GameObjectUtil.FindChildGO(transform, "MyHeroPanel/Grid"), "UI_Card/PART_Card", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "MyHeroPanel"));
        MyCards.SetGridMessage(120, 120, 5);
        var natrue1 = new CardItemNture(true, true, OnMyCardItemClick);
        MyCards.SetInitArgs(natrue1);
        btnLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "BaoBtn/Label");
        ExplainBtn = GameObjectUtil.FindChildGO(transform, "Explain");
    }

    public override void InitData(object par)
    {
        // par must be a boxed BattleType.
        type = (BattleType)par;
    }

    public void OnMyCardItemClick(UICardItem item)
    {
        // Empty cells carry no card and are ignored.
        if (item.card != null)
        {
            battle.BattleTeamMgr.instance.AddBattleCard(item.card);
        }
    }

    private void OnCurrentFightItemClick(UICardItem item)
    {
        if (item.card != null)
        {
            battle.BattleTeamMgr.instance.RemoveBattleCard(item.card);
        }
    }

    protected override void AddDelegate()
    {
        // The save button is looked up by path here, while the rule button was stored during
        // binding.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BaoBtn")).onClick = OnSave;
        MyEventListener.Get(ExplainBtn.gameObject).onClick = OnRule;
    }

    /// <summary>
    /// Each showing makes the panel's battle type the team manager's (the hire opens the panel with
    /// Mercenary and sets nothing else), starts the temporary team afresh for it, lists all the
    /// player's cards to pick from, and pays gold per card only for task battles.
    /// </summary>
    protected override void OnShowPanel()
    {
        // Assigning battleType before RefreshTempTeam means the refresh already sees this panel's
        // type.
        battle.BattleTeamMgr.instance.battleType = type;
        battle.BattleTeamMgr.instance.RefreshTempTeam();
        MyCards.ResetData(PureSingleton<UICardDataMgr>.instance.AllCardList.Select(a => new CardItemData(a)).ToList());
        // isCost is computed before RefreshTeamMessage so the cost row's visibility and the cost
        // figure agree.
        isCost = type == BattleType.MonsterTaskBattle || type == BattleType.CaveTaskBattle;
        Cost.SetActive(isCost);
        RefreshTeamMessage();
    }

    public void RefreshTeamMessage()
    {
        // Total fighting power is the sum over every card in the temporary team.
        FightForce.text = battle.BattleTeamMgr.instance.CurrentTeamTemp.Sum(a => a.fighting).ToString();
        // Redraws existing cells without new data so their picked state follows the changed team.
        MyCards.RefreshAll();
        var acrdList = battle.BattleTeamMgr.instance.CurrentTeamTemp.Select(a => new CardItemData(a)).ToList();
        CurrentFight.ResetData(acrdList);
        switch (type)
        {
            case BattleType.MonsterTaskBattle:
                costNum = PureSingleton<UITaskDataMgr>.instance.taskVo.taskCfg.cost;
                // Task battles take their team cap from the current task config; other types use
                // BattleTeamMgr.MaxTeamCount.
                FightTeamNum.text = TextUtil.GetProgressText(battle.BattleTeamMgr.instance.CurrentTeamTemp.Count, PureSingleton<UITaskDataMgr>.instance.taskVo.taskCfg.canOnbatterNum);
                break;
            case BattleType.CaveTaskBattle:
                costNum = PureSingleton<UITaskDataMgr>.instance.taskVo.caveTaksCfg.cost;
                FightTeamNum.text = TextUtil.GetProgressText(battle.BattleTeamMgr.instance.CurrentTeamTemp.Count, PureSingleton<UITaskDataMgr>.instance.taskVo.caveTaksCfg.canOnbatterNum);
                break;
            default:
                FightTeamNum.text = TextUtil.GetProgressText(battle.BattleTeamMgr.instance.CurrentTeamTemp.Count, battle.BattleTeamMgr.instance.MaxTeamCount());
                break;
        }
        // For example, a cost of 50 with 3 cards picked shows 150.
        coinNum.text = (costNum * battle.BattleTeamMgr.instance.CurrentTeamTemp.Count).ToString();
    }
}
