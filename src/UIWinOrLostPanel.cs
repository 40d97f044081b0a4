/*
 * Result panel with three child views, Win, Lost and WorldBoss, of which each recognised InitData
 * call shows one and hides the other two. The three-argument InitData serves monster and cave
 * tasks. The one-argument version picks the view by the runtime type of its argument. Hiding the
 * panel sends the player back to their own city when they are elsewhere, then calls GetNext on
 * UIGetCardDatMgr.
 */
using SynoLio.Square;

public class UIWinOrLostPanel : UIFramework.UIBasePanel
{
    UIWinView winView;
    UILostView lostView;
    UIBossFightView bossView;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_Event;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        winView = new UIWinView(GameObjectUtil.FindChildGO( transform, "Win"));
        lostView = new UILostView(GameObjectUtil.FindChildGO(transform, "Lost"));
        bossView = new UIBossFightView(GameObjectUtil.FindChildGO(transform, "WorldBoss"));
    }

    //monsterTask
    public override void InitData(object par, object par2, object par3)
    {
        // Expects par as task id, par2 as win flag and par3 as the mission type read by UIWinView
        // (0 monster, 1 cave); the casts throw if the types differ.
        int taskID = (int)par;
        bool isWin = (bool)par2;
        int missionType = (int)par3;
        if (isWin)
        {
            winView.UpdateView(taskID, missionType);
            lostView.HideView();
            bossView.HideView();
        }
        else
        {
            // A loss shows only the empty-reward message, whatever the task was.
            lostView.UpdateView();
            winView.HideView();
            bossView.HideView();
        }
    }

    public override void InitData(object par)
    {
        // Arguments of any other type leave all three views as they were.
        if (par is battle.PKBattleNetVo.PushBattleResult)//peck
        {
            battle.PKBattleNetVo.PushBattleResult result = par as battle.PKBattleNetVo.PushBattleResult;
            if (result.isWin)
            {
                winView.UpdateView(result);
                lostView.HideView();
                bossView.HideView();
            }
            else
            {
                lostView.UpdateView(result);
                winView.HideView();
                bossView.HideView();
            }
        }
        else if (par is UIWorldBossNetVo.BossBattleEndSVo)
        {
            UIWorldBossNetVo.BossBattleEndSVo result = par as UIWorldBossNetVo.BossBattleEndSVo;
            // Boss results always use the boss view, which shows rewards and damage with no win or
            // loss branch.
            bossView.UpdateView(result);
            lostView.HideView();
            winView.HideView();
        }
        else if(par is battle.CountryBattleNetVo.PushBattleResult)
        {
            battle.CountryBattleNetVo.PushBattleResult result = par as battle.CountryBattleNetVo.PushBattleResult;
            if (result.isWin)
            {
                winView.UpdateView(result);
                lostView.HideView();
                bossView.HideView();
            }
            else
            {
                lostView.UpdateView(result);
                winView.HideView();
                bossView.HideView();
            }
        }
    }

    /// <summary>
    /// 场景前进或后退
    /// </summary>
    public override void Hide()
    {
        base.Hide();

        // Outside the own city, every panel is destroyed and the flag is set back to true. Then
        // the map switches to the building data's map, BackCity notifies the server, and the city
        // view is built later on a frame timer rather than at once.
        if (!PureSingleton<UIMainCityUtil>.instance.IsInMyCity)//是否在自己主城
        {
            UIFramework.UIManager.Instance.DestoryAllPanel(true);

            PureSingleton<UIMainCityUtil>.instance.IsInMyCity = true;
            //传入建筑地图编号
            PureSingleton<UIMainCityUtil>.instance.SwitchCity(PureSingleton<UIMainCityDataMgr>.instance.buildingData.mapId, false);
            UIMainCityRequest.BackCity();
            TimerManager.instance.DoFrameOnce(5, new Handler(PureSingleton<UIMainCityUtil>.instance.CreateMyCityView));

        }
        // Runs on every hide, whether or not the player was in their own city.
        PureSingleton<UIGetCardDatMgr>.instance.GetNext();
    }
}
