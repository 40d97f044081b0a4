/*
 * Hosts the PvP search screen with two child views, one before and one after a match, and switches
 * between them as matching messages arrive. On show it resets to the idle pre-match state with the
 * close button visible. Match start hides the close button and puts the pre-match view into
 * searching mode, success shows the matched opponent's data, and end brings the close button back.
 * A find-again message runs the search again through the repeat request.
 */
using UIFramework;
using UnityEngine;

public class UIFindEnemyPanel : UIBasePanel
{
    internal UIFindEnemyBeforView beforeView;
    internal UIFindEnemyAfterView afterView;
    private GameObject closeBtn;
    private GameObject mark;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        beforeView = new UIFindEnemyBeforView(GameObjectUtil.FindChildGO(transform, "BeforFind"));
        afterView = new UIFindEnemyAfterView(GameObjectUtil.FindChildGO(transform, "AfterFind"));
        closeBtn = GameObjectUtil.FindChildGO(transform, "ClosedBtn");
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "LogBtn")).onClick = g =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.FightLog);
        };
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "RuleBtn")).onClick = g =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.FightRule);
        };
        mark = GameObjectUtil.FindChildGO(transform, "LogBtn/Mark");
    }

    protected override void AddDelegate()
    {
    }

    protected override void OnShowPanel()
    {
        PureSingleton<RedPointManager>.instance.CheckPkLogic();
        beforeView.UpdateView(false);
        afterView.HideView();
        closeBtn.SetActive(true);
    }

    public void OnMatchStart()
    {
        // The close button is hidden for the length of the search and comes back only on match end
        // or success.
        closeBtn.SetActive(false);
        afterView.HideView();
        beforeView.UpdateView(true);
    }

    public void FindEnemyEnd()
    {
        // isFinding is not changed here, so the view updates with the flag that the last
        // UpdateView(bool) call set.
        beforeView.UpdateView();
        closeBtn.SetActive(true);
    }

    public void FindEnemyAgain()
    {
        beforeView.FineEnemy(true);
    }

    public void OnMatchSuccess()
    {
        closeBtn.SetActive(true);
        beforeView.HideView();
        // The after-match view reads the matched opponent from the PK battle data manager, not
        // from the message.
        afterView.UpdateView(PureSingleton<battle.PKBattleDataMgr>.instance.matchedData);
    }

    public void CheckLogicMark(bool value)
    {
        mark.SetActive(value);
    }
}
