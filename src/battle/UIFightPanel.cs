/*
 * Battle HUD for both PvP and country battles. OnShowPanel branches on UIMainCityUtil.battleType.
 * PvP reads PKBattleDataMgr, fills the enemy and own counts, and builds one UIFightItem per
 * ourarmy card. Country reads CountryBattleDataMgr, shows the target country and city, and builds
 * one UIFightTeam per wave in allOur. Both modes start a one-second CoolDown loop that stops
 * itself at zero, and during a country battle the message handlers gray finished waves, mark the
 * current one and refresh the counts.
 */
using System.Collections;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

namespace battle
{
    public class UIFightPanel : UIBasePanel
    {
        private UILabel EnemyNum;
        private UILabel EnemyName;
        private UILabel TimeText;
        private UILabel EnemyPopularity;
        private GameObject RQ;
        private UILabel OurNum;

        private UIGrid myCardGrid;
        private GameObject FightItemPrefab;
        private GameObject FightTeamPrefab;
        /// <summary>
        /// Countdown in seconds; 180 is only the value before OnShowPanel first sets it.
        /// </summary>
        private int time = 180;

        private List<UIFightItem> myCardList = new List<UIFightItem>();
        private List<UIFightTeam> myTeamList = new List<UIFightTeam>();

        protected override void InitPanelProperty()
        {
            m_PanelProperty.bgMode = UIPanelBgMode.None;
            m_PanelProperty.panelType = UIPanelType.MainCity;
        }

        protected override void OnBindPanelElements()
        {
            EnemyNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopPart/EnemyNum");
            EnemyName = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopPart/EnemyName");
            TimeText = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopPart/TimeLabel");
            EnemyPopularity = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopPart/Label");
            RQ = GameObjectUtil.FindChildGO(transform, "TopPart/Di/RQ");
            OurNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "BottomPart/OurNum");
            myCardGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "BottomPart/TeamPanel/Grid");
        }

        protected override void OnShowPanel()
        {
            if (PureSingleton<UIMainCityUtil>.instance.battleType == GameType.BattleType.PvpBattle)
            {
                RQ.SetActive(true);
                // The same count is passed as both current and total, so each side starts full.
                EnemyNum.text = TextUtil.GetProgressText(PureSingleton<PKBattleDataMgr>.instance.initData.enemy.Count,
                    PureSingleton<PKBattleDataMgr>.instance.initData.enemy.Count);
                EnemyName.text = PureSingleton<PKBattleDataMgr>.instance.matchedData.playerName;
                time = WorldRule.pk_fightTime;
                TimeText.text = TimerUtils.ToTimeStringMS(time);
                EnemyPopularity.text = PureSingleton<PKBattleDataMgr>.instance.matchedData.popularity.ToString();
                OurNum.text = TextUtil.GetProgressText(PureSingleton<PKBattleDataMgr>.instance.initData.ourarmy.Count,
                    PureSingleton<PKBattleDataMgr>.instance.initData.ourarmy.Count);
                StartCoroutine(CreateCard());
                TimerManager.instance.DoLoop(1000, CoolDown, true);
            }
            else if (PureSingleton<UIMainCityUtil>.instance.battleType == GameType.BattleType.CountryBattle)
            {
                RQ.SetActive(false);
                // In country mode, the popularity label is moved to the name label's x position
                // and reused for the attacked city's name.
                var temp = EnemyPopularity.transform.localPosition;
                temp.x = EnemyName.transform.localPosition.x;
                EnemyPopularity.transform.localPosition = temp;
                EnemyName.text =
                    BaseCfgHelper<CountryCfgHelper, CountryCfg>.instance.GetCfg(
                        PureSingleton<CountryBattleDataMgr>.instance.AttackCountry)
                        .Name;
                EnemyPopularity.text =
                    UIPrincipalityUtil.GetCityName(PureSingleton<CountryBattleDataMgr>.instance.AttackCityId);
                // endPkTime and serviceTime are in milliseconds, so the difference is divided by
                // 1000 to give seconds. Without pushInit the previous countdown value is kept.
                if (PureSingleton<CountryBattleDataMgr>.instance.pushInit != null)
                    time = (int) ((PureSingleton<CountryBattleDataMgr>.instance.pushInit.endPkTime - TimerManager.serviceTime)/1000);
                TimeText.text = TimerUtils.ToTimeStringMS(time);
                // Counts and team rows need a non-empty ourarmy, because GetOurNum reads its last
                // element.
                if (PureSingleton<CountryBattleDataMgr>.instance.pushInit != null && PureSingleton<CountryBattleDataMgr>.instance.pushInit.ourarmy != null &&
                    PureSingleton<CountryBattleDataMgr>.instance.pushInit.ourarmy.Count > 0)
                {
                    var ourCount = GetOurNum();
                    OurNum.text = TextUtil.GetProgressText(ourCount, ourCount);
                    var enemyCount = GetEnemyNum();
                    EnemyNum.text = TextUtil.GetProgressText(enemyCount,enemyCount);
                    StartCoroutine(CreateTeam());
                }
                TimerManager.instance.DoLoop(1000, CoolDown, true);
            }
        }

        private static int GetOurNum()
        {
            // The wave count is the last entry's wave plus one: a list ending in wave 2 gives 3.
            // This equals the number of waves when waves start at 0 and the list ends with the
            // highest wave.
            return ListUtil.GetLast(PureSingleton<CountryBattleDataMgr>.instance.pushInit.ourarmy).wave + 1;
        }

        private static int GetEnemyNum()
        {
            return ListUtil.GetLast(PureSingleton<CountryBattleDataMgr>.instance.pushInit.enemy).wave + 1;
        }

        private void CoolDown()
        {
            // Each tick takes one second off and redraws the label; once time reaches 0 or below,
            // the handler removes itself.
            time--;
            TimeText.text = TimerUtils.ToTimeStringMS(time);
            if (time <= 0)
            {
                TimerManager.instance.RemoveHandler(CoolDown);
            }
        }

        //创建卡牌栏
        private IEnumerator CreateCard()
        {
            // Existing slots are refilled in place, and a new slot is created only beyond the end
            // of myCardList. The coroutine waits one frame after each creation, so new slots are
            // spread across frames. Slots beyond count are hidden, not destroyed.
            int count = PureSingleton<PKBattleDataMgr>.instance.initData.ourarmy.Count;
            for (int i = 0; i < count; i++)
            {
                if (myCardList.Count > i)
                {
                    myCardList[i].UpdateItem(PureSingleton<PKBattleDataMgr>.instance.initData.ourarmy[i]);
                }
                else
                {
                    CreateCardItem();
                    myCardList[i].UpdateItem(PureSingleton<PKBattleDataMgr>.instance.initData.ourarmy[i]);
                    myCardGrid.repositionNow = true;
                    yield return null;
                }
            }

            for (int i = count; i < myCardList.Count; i++)
            {
                myCardList[i].Hide();
            }
        }

        private void CreateCardItem()
        {
            // The prefab is loaded once and cached in FightItemPrefab.
            if (FightItemPrefab == null)
            {
                FightItemPrefab = AssetMgr.LoadUIPrefab("UI_Fight/PART_FigCard");
            }
            GameObject card = GameObjectUtil.AddChild(myCardGrid.gameObject, FightItemPrefab);
            myCardList.Add(new UIFightItem(card));
        }

        //创建军队
        private IEnumerator CreateTeam()
        {
            // Same reuse-and-wait pattern as CreateCard, but over the wave numbers in allOur. Team
            // rows go under the same grid as the card slots.
            int count = PureSingleton<CountryBattleDataMgr>.instance.allOur.Count;
            for (int i = 0; i < count; i++)
            {
                if (myTeamList.Count > i)
                {
                    myTeamList[i].UpdateItem(PureSingleton<CountryBattleDataMgr>.instance.allOur[i]);
                }
                else
                {
                    CreateTeamItem();
                    myTeamList[i].UpdateItem(PureSingleton<CountryBattleDataMgr>.instance.allOur[i]);
                    myCardGrid.repositionNow = true;
                    yield return null;
                }
            }

            for (int i = count; i < myTeamList.Count; i++)
            {
                myTeamList[i].Hide();
            }
        }

        private void CreateTeamItem()
        {
            if (FightTeamPrefab == null)
            {
                FightTeamPrefab = AssetMgr.LoadUIPrefab("UI_Fight/PART_FigTeam");
            }
            GameObject card = GameObjectUtil.AddChild(myCardGrid.gameObject, FightTeamPrefab);
            myTeamList.Add(new UIFightTeam(card));
        }

        private void OnDestroy()
        {
            TimerManager.instance.RemoveHandler(CoolDown);
            // Only the card slots hold message subscriptions, so only they are disposed.
            myCardList.ForEach(a => a.Dispose());
        }

        internal void CardOnKill()
        {
            // Only the row whose wave equals the current creation index is refreshed; if no row
            // matches, nothing happens.
            UIFightTeam team = myTeamList.Find(a => a.wave == HBattleActorMgr.instance.CountryCreateIndex);
            if (team != null)
                team.RefreshNum();
        }

        public void RefreshEnemyNum()
        {
            // Shows the remaining enemies against the wave total from GetEnemyNum, which reads the
            // last element of pushInit.enemy.
            EnemyNum.text = TextUtil.GetProgressText(PureSingleton<CountryBattleDataMgr>.instance.allEnemy.Count,
                GetEnemyNum());
        }

        internal void OnCreateGroup()
        {
            // Rows with a wave below CountryCreateIndex are grayed, the row equal to it is marked
            // in battle, and later rows stay unchanged. For example, with index 2, waves 0 and 1
            // turn gray and wave 2 shows InBattle.
            for (int i = 0; i < myTeamList.Count; i++)
            {
                if (myTeamList[i].wave < HBattleActorMgr.instance.CountryCreateIndex)
                {
                    myTeamList[i].Gray();
                }
                else if (myTeamList[i].wave == HBattleActorMgr.instance.CountryCreateIndex)
                {
                    myTeamList[i].SetInBattle();
                }
            }
        }
    }
}
