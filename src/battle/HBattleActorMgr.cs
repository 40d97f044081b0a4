/*
 * Keeps the two actor lists of the battle scene: roleList holds the player's side and enemyList
 * holds monsters and opposing cards. It spawns actors gradually on timers, one candidate per tick
 * or call. Init, run from the constructor, registers a per-frame update of every actor and the
 * message handlers that drive creation, removal, scene clicks and task completion. Which creator
 * runs depends on the scene: the player's city, PvP, world boss, country battle, monster task or
 * cave task. Actors whose creation fails are parked in waitCreateList, and AddRole later hands the
 * parked info to the actor that arrives with the same card id. ClearAll resets the lists, the
 * queues and the creation timers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using static GameType;

namespace battle
{
    public class HBattleActorMgr:PureSingleton<HBattleActorMgr>,IDispose 
    {
        /// <summary>
        /// Guards Init so that the frame loop and the message handlers are registered only once.
        /// </summary>
        internal bool IsInit;
        /// <summary>
        /// The brush group whose monsters are currently being spawned, one per CreateMonster tick.
        /// </summary>
        private BrushMonsterSVo CurrentCreate;

        /// <summary>
        /// The country battle wave of our army being spawned. It goes up by one each time our whole
        /// side has died.
        /// </summary>
        public int CountryCreateIndex = 0;

        private List<HBattleActor> _roleList = new List<HBattleActor>();
        public List<HBattleActor> roleList { get { return _roleList; } }

        /// <summary>
        /// Actors with BattleType NONE, meaning cards not assigned to any battle. The list is
        /// rebuilt on every read.
        /// </summary>
        public List<HBattleActor> HookList { get { return roleList.FindAll(a => a.actorInfo.BattleType == GameType.BattleType.NONE); } }
        /// <summary>
        /// Counts both live NONE actors and NONE infos still waiting to be created. CheckCardCreate
        /// compares this total with the palace limit.
        /// </summary>
        public int HookCount { get { return HookList.Count + WaitCreateHook.Count; } }
        List<HBattleActorInfo> WaitCreateHook { get { return waitCreateList.FindAll(a => a.BattleType == GameType.BattleType.NONE); } }

        private List<HBattleActor> _enemyList = new List<HBattleActor>();
        public List<HBattleActor> enemyList { get { return _enemyList; } }

        Queue<BrushMonsterSVo> monsterQueue = new Queue<BrushMonsterSVo>();

        /// <summary>
        /// Actor infos whose creation was refused by CreateActorJudge. Entries are removed in
        /// AddRole when the matching actor is added, or replaced by the task conversion in
        /// IsInBattle(BattleCardVo).
        /// </summary>
        List<HBattleActorInfo> waitCreateList = new List<HBattleActorInfo>();

        public HBattleActorMgr()
        {
            Init();
        }

        /// <summary>
        /// Handles the City_OnSceneClick message. Clicks are ignored in world boss battles, and
        /// monster-task and cave-task actors never follow a click.
        /// </summary>
        private void OnSceneClick(Vector3 point)
        {
            if (PureSingleton<UIMainCityUtil>.instance.battleType == BattleType.WorldBossBattle) return;
            for (int i = 0; i < roleList.Count; i++)
            {
                if (roleList[i].actorInfo.BattleType == BattleType.MonsterTaskBattle
                    || roleList[i].actorInfo.BattleType == BattleType.CaveTaskBattle) continue;
                switch (roleList[i].GetFightState())
                {
                    // Idle or roaming states are redirected to the clicked point in every battle
                    // type.
                    case BattleState.None:
                    case BattleState.MovingToMonsterPoint:
                    case BattleState.Patrol:
                    case BattleState.Waiting:
                        if (roleList[i] != null)
                            roleList[i].MoveTo(point);
                        break;

                    // An actor chasing a target is redirected only in a country battle. Its target
                    // is cleared first so that it does not resume the chase.
                    case BattleState.MovingToTarget:
                        if (PureSingleton<UIMainCityUtil>.instance.battleType == BattleType.CountryBattle)
                        {
                            if (roleList[i] != null)
                            {
                                roleList[i].SetTarget(null);
                                roleList[i].MoveTo(point);
                            }
                        }
                        break;
                }
            }
        }

        public void Init()
        {
            if (IsInit) return;

            // The per-frame UpdateAllActor loop starts here and runs for as long as the manager
            // exists; ClearAll does not remove it.
            TimerBaseManager<TimerManager>.instance.DoFrameLoop(1, new Handler(UpdateAllActor), true);
            MessageCenter.AddMessage<HBattleActor>(EMessage.Battle_Remove_Actor, new Handler<HBattleActor>(RemoveActor));
            MessageCenter.AddMessage(EMessage.Card_Change, new Handler(CreateCard));
            MessageCenter.AddMessage(EMessage.Card_List_Refresh, new Handler(CreateCard));
            MessageCenter.AddMessage(EMessage.Map_Change, new Handler(CreateCard));
            MessageCenter.AddMessage(EMessage.Task_FightFinished, new Handler(OnTaskFinished));
            // PvP cards of our own side arrive one at a time through this message. Enemy PvP cards
            // are spawned by CheckCardCreate instead.
            MessageCenter.AddMessage<BattleCardVo>(EMessage.CreatePKActor, new Handler<BattleCardVo>(CreateMyCard));
            MessageCenter.AddMessage<Vector3>(EMessage.City_OnSceneClick, new Handler<Vector3>(OnSceneClick));

            IsInit = true;
        }

        /// <summary>
        /// True if the card's own data already places it in a battle, or if an actor or pending
        /// info exists for it.
        /// </summary>
        public bool IsInBattle(CardVo card)
        {
            if (card.battleType != BattleType.NONE) return true;

            return IsCreate(card);
        }

        public bool IsCreate(CardVo card)
        {
            return roleList.Find(a => a.actorInfo.CardID == card.onlyId) != null
                || waitCreateList.Find(a => a.CardID == card.onlyId) != null;
        }

        /// <summary>
        /// Picks a random enemy of the given battle type. Random.Range with int arguments excludes
        /// the upper bound, so the index runs from 0 to Count-1. Returns null when no enemy of that
        /// type exists. The posID argument is not used in the lookup.
        /// </summary>
        public HBattleActor GetMonster(int posID, BattleType type)
        {
            var enemyActorList = enemyList.FindAll(a => a.actorInfo.BattleType == type);
            if (enemyActorList.Count == 0)
            {
                return null;
            }
            else
            {
                return enemyActorList[Random.Range(0, enemyActorList.Count)];
            }
        }

        internal HBattleActor GetCard(long cardId)
        {
            return roleList.Find(a => a.actorInfo.CardID == cardId);
        }

        /// <summary>
        /// Task damage identifies the defender by BattleID, and other damage identifies it by card
        /// id.
        /// </summary>
        internal HBattleActor GetCard(DamageVo damage)
        {
            if (damage.isTask)
            {
                return roleList.Find(a => a.actorInfo.BattleID == damage.defenseId);
            }
            else
            {
                return GetCard(damage.cardId);
            }
        }

        /// <summary>
        /// For task damage an enemy matches only if it is in some battle (type not NONE) and both
        /// its group id and its BattleID match. Otherwise it is matched by card id.
        /// </summary>
        internal HBattleActor GetMonster(DamageVo damage)
        {

            if (damage.isTask)
            {
                return enemyList.Find(a => a.actorInfo.BattleType != BattleType.NONE &&
                a.actorInfo.GroupID == damage.groupId && a.actorInfo.BattleID == damage.defenseId);
            }
            else
            {
                return enemyList.Find(a => a.actorInfo.CardID == damage.cardId);
            }
        }

        /// <summary>
        /// True if any actor of our side currently targets this monster. The comparison is by
        /// reference.
        /// </summary>
        internal bool IsOtherCardTarget(HBattleActor monster)
        {
            for (int i = 0; i < roleList.Count; i++)
            {
                if (roleList[i].Target == monster) return true;
            }

            return false;
        }

        /// <summary>
        /// A card flagged wasCreate counts as present even after its actor has died and left the
        /// lists, so it is not spawned a second time.
        /// </summary>
        public bool IsInPkBattle(BattleCardVo card, bool isEnemy)
        {
            if (card.wasCreate) return true;

            if (isEnemy)
                return enemyList.Find(a => a.actorInfo.BattleID == card.battleId) != null;
            else
                return roleList.Find(a => a.actorInfo.BattleID == card.battleId) != null;
        }

        /// <summary>
        /// Our side is given the first enemy in the list, and the other side the first of our
        /// roles. Returns null when that list is empty.
        /// </summary>
        internal HBattleActor GetPKEnemy(bool isOur)
        {
            if (isOur)
            {
                return enemyList.Count > 0 ? enemyList[0] : null;
            }
            else
            {
                return roleList.Count > 0 ? roleList[0] : null;
            }
        }

        bool IsInBossBattle(BattleCardVo card, bool isEnemy)
        {
            return IsInPkBattle(card, isEnemy);
        }

        /// <summary>
        /// Returns the enemy with the smallest absolute EnemyPos. On a tie the earlier one is kept.
        /// For example, positions -3, 2, -2 give -3, then 2 (3 &lt;= 2 is false), then 2 again (2
        /// &lt;= 2). Returns null when called for the other side or when there are no enemies.
        /// </summary>
        internal HBattleActor GetCountryEnemy(bool isOur)
        {
            if (isOur && enemyList.Count > 0)
            {
                HBattleActor closeEnemy = enemyList[0];
                for (int i = 1; i < enemyList.Count; i++)
                {
                    closeEnemy = Mathf.Abs(closeEnemy.actorInfo.EnemyPos) <= Mathf.Abs(enemyList[i].actorInfo.EnemyPos)
                        ? closeEnemy : enemyList[i];
                }

                return closeEnemy;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Marks the actor dead and removes it from whichever list holds it. The country callback
        /// runs after the removal, so the counts it checks no longer include this actor.
        /// </summary>
        public void RemoveActor(HBattleActor actor)
        {
            if (actor == null) return;
            actor.actorInfo.isDeath = true;
            RemoveRole(actor);
            RemoveEnemy(actor);

            //执行国战死亡回调
            if (actor.actorInfo.BattleType == BattleType.CountryBattle)
            {
                CountryBattleOnKill(actor);
            }
        }

        /// <summary>
        /// Runs for every removed actor, enemies included, so each removal also restarts card
        /// creation through CreateCard, and task creation while a monster task is waiting.
        /// </summary>
        private void RemoveRole(HBattleActor actor)
        {
            if (_roleList.Contains(actor))
                _roleList.Remove(actor);

            if (PureSingleton<MonsterTaskBattleDataMgr>.instance.IsWaiting)
                CreateTaskCard();

            CreateCard();
        }

        private void RemoveEnemy(HBattleActor actor)
        {
            if (_enemyList.Contains(actor))
            {
                _enemyList.Remove(actor);
            }
        }

        /// <summary>
        /// Card-based actors join our side unless they are the opposing cards of a PvP or country
        /// battle. Actors that do not come from a card, such as monsters, always go to enemyList.
        /// </summary>
        internal void AddActor(HBattleActor actor)
        {
            if (actor.actorInfo.isCardSource)
            {
                if ((actor.actorInfo.BattleType == BattleType.PvpBattle
                    || actor.actorInfo.BattleType == BattleType.CountryBattle)
                    && !actor.actorInfo.IsOur)
                {
                    AddEnemy(actor);
                }
                else
                {
                    AddRole(actor);
                }
            }
            else
            {
                AddEnemy(actor);
            }
        }

        private void AddEnemy(HBattleActor actor)
        {
            _enemyList.Add(actor);
        }

        /// <summary>
        /// If the actor's card was parked in waitCreateList, the parked info replaces the actor's
        /// own. Battle changes made while it waited, such as a task or cave assignment, therefore
        /// carry over.
        /// </summary>
        private void AddRole(HBattleActor actor)
        {
            HBattleActorInfo waitInfo = waitCreateList.Find(a => a.CardID == actor.actorInfo.CardID);
            if (waitInfo != null)
            {
                waitCreateList.Remove(waitInfo);
                actor.actorInfo = waitInfo;
            }

            _roleList.Add(actor);
        }

        /// <summary>
        /// Spawns at most one not-yet-created PvP enemy per call and returns at once. Only when
        /// every enemy is created does it reach the handler removal.
        /// </summary>
        private void CreateEnemyCard()
        {
            if (PureSingleton<PKBattleDataMgr>.instance.initData == null) return;
            List<BattleCardVo> temp = PureSingleton<PKBattleDataMgr>.instance.initData.enemy;

            //先生成敌人
            for (int i = 0; i < temp.Count; i++)
            {
                if (!IsInPkBattle(temp[i], true))
                {
                    temp[i].wasCreate = true;
                    HBattleActorUtil.CreateActorJudge(HBattleActorUtil.GetActorInfo(temp[i], BattleType.PvpBattle, false));
                    return;
                }
            }


            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CreateEnemyCard));
        }

        private void CreateMyCard(BattleCardVo card)
        {
            if (!IsInPkBattle(card, false))
            {
                card.wasCreate = true;
                HBattleActorUtil.CreateActorJudge(HBattleActorUtil.GetActorInfo(card, BattleType.PvpBattle, true));
                return;
            }
        }

        /// <summary>
        /// Creates at most one card per call: the first card of the player that is not in a battle
        /// and not dead. If CreateActorJudge refuses it, the info is parked in waitCreateList,
        /// which makes IsCreate true for that card so it is not picked again.
        /// </summary>
        private void CreateCardActor()
        {
            List<CardVo> temp = PureSingleton<UICardDataMgr>.instance.AllCardList;
            for (int i = 0; i < temp.Count; i++)
            {
                if (!IsInBattle(temp[i]) && !temp[i].isDead)
                {
                    HBattleActorInfo actor = HBattleActorUtil.GetActorInfo(temp[i]);
                    if (!HBattleActorUtil.CreateActorJudge(actor))
                    {
                        waitCreateList.Add(actor);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// While no battle is running, the first group becomes CurrentCreate and later groups queue
        /// behind it. The spawn loop is (re)started with the creation cooldown, in seconds as
        /// WaitForSeconds uses it elsewhere, scaled by 1000. During a battle the group is only
        /// queued.
        /// </summary>
        internal void AddMonster(BrushMonsterSVo brushMonster)
        {
            if (PureSingleton<UIMainCityUtil>.instance.battleType == BattleType.NONE)
            {
                if (CurrentCreate == null)
                {
                    CurrentCreate = brushMonster;
                }
                else
                {
                    monsterQueue.Enqueue(brushMonster);
                }
                TimerBaseManager<TimerManager>.instance.DoLoop(WorldRule.playerAI_Create_CD * 1000, new Handler(CreateMonster), true);
            }
            else
            {
                monsterQueue.Enqueue(brushMonster);
            }
        }

        /// <summary>
        /// Each tick spawns the first remaining monster of CurrentCreate. When that group is empty,
        /// the next group is dequeued and the method recurses at once, so no tick is wasted. The
        /// loop stops as soon as a battle starts or nothing is left.
        /// </summary>
        private void CreateMonster()
        {
            if (PureSingleton<UIMainCityUtil>.instance.battleType != BattleType.NONE)
            {
                TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CreateMonster));
                return;
            }

            if (CurrentCreate != null && CurrentCreate.monsterList.Count > 0)
            {
                MonsterVo monsterVo = CurrentCreate.monsterList[0];
                CurrentCreate.monsterList.Remove(monsterVo);
                CreateMonsterActor(monsterVo, CurrentCreate.positionId, CurrentCreate.groudOnlyId, BattleType.NONE);
            }
            else if (monsterQueue.Count > 0)
            {
                CurrentCreate = monsterQueue.Dequeue();
                CreateMonster();
            }
            else
            {
                TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CreateMonster));
            }
        }

        /// <summary>
        /// Checks again that no battle is running. A monster due in the same tick that a battle
        /// begins is logged and dropped.
        /// </summary>
        private void CreateMonsterActor(MonsterVo monsterVo, int positionID, int groupID, BattleType battleType)
        {
            if (PureSingleton<UIMainCityUtil>.instance.battleType != BattleType.NONE)
            {
                OutLog.Log("Currnet battleType=" + PureSingleton<UIMainCityUtil>.instance.battleType);
                return;
            }

            HBattleActorInfo monster = HBattleActorUtil.GetActorInfo(monsterVo, positionID, groupID, battleType);
            
            HBattleActorUtil.CreateActorJudge(monster);
        }

        /// <summary>
        /// Each call creates at most one boss-side enemy and one of our army, so both sides fill up
        /// one pair per tick.
        /// </summary>
        private void CreateBossCard()
        {
            if (PureSingleton<UIWorldBossDataMgr>.instance.initData == null) return;
            List<BattleCardVo> temp = PureSingleton<UIWorldBossDataMgr>.instance.initData.enemy;
            for (int i = 0; i < temp.Count; i++)
            {
                if (!IsInBossBattle(temp[i], true))
                {
                    temp[i].wasCreate = true;
                    HBattleActorUtil.CreateActorJudge(HBattleActorUtil.GetActorInfo(temp[i], BattleType.WorldBossBattle, false));
                    break;
                }
            }
            temp = PureSingleton<UIWorldBossDataMgr>.instance.initData.ourarmy;
            for (int i = 0; i < temp.Count; i++)
            {
                if (!IsInBossBattle(temp[i], false))
                {
                    temp[i].wasCreate = true;
                    HBattleActorUtil.CreateActorJudge(HBattleActorUtil.GetActorInfo(temp[i], BattleType.WorldBossBattle, false));
                    break;
                }
            }
        }

        /// <summary>
        /// Each call creates one enemy and then one of our current wave. The last step compares the
        /// enemy count with the number of parked infos and then removes a handler.
        /// </summary>
        public void CreateCountryCard()
        {
            if (PureSingleton<CountryBattleDataMgr>.instance.pushInit == null) return;
            List<BattleCardVo> temp = PureSingleton<CountryBattleDataMgr>.instance.pushInit.enemy;

            //先生成敌人
            for (int i = 0; i < temp.Count; i++)
            {
                if (!IsInBossBattle(temp[i], true))
                {
                    temp[i].wasCreate = true;
                    HBattleActorUtil.CreateActorJudge(HBattleActorUtil.GetActorInfo(temp[i], BattleType.CountryBattle, false));
                    break;
                }
            }

            //然后生成自己
            CreateMyCountryCard();


            if (enemyList.Count == waitCreateList.Count)
            {
                TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CreateCard));
            }
        }


        private void CreateMyCountryCard()
        {
            if (PureSingleton<CountryBattleDataMgr>.instance.pushInit == null) return;

            // Only soldiers of the wave at CountryCreateIndex are considered. Earlier and later
            // waves are ignored until the index changes.
            List<BattleCardVo> temp = PureSingleton<CountryBattleDataMgr>.instance.pushInit.ourarmy.FindAll(a => a.wave == CountryCreateIndex);

            for (int i = 0; i < temp.Count; i++)
            {
                if (!IsInBossBattle(temp[i], false))
                {
                    temp[i].wasCreate = true;
                    HBattleActorUtil.CreateActorJudge(HBattleActorUtil.GetActorInfo(temp[i], BattleType.CountryBattle, true));
                    break;
                }
            }

            // Posted on every call, even when nothing new was created in this call.
            MessageCenter.PostMessage(EMessage.Country_OnCreateMyGroup);
        }

        /// <summary>
        /// When our last role dies, the next wave of our army is spawned. When no enemy of the
        /// killed enemy's wave remains, that wave is removed from allEnemy and a wave-cleared
        /// message is posted.
        /// </summary>
        public void CountryBattleOnKill(HBattleActor actor)
        {
            if (actor.actorInfo.IsOur)
            {
                //全灭我方生成下一波我方
                if (roleList.Count == 0)
                {
                    CountryCreateIndex++;
                    CreateMyCountryCard();
                }
                MessageCenter.PostMessage(EMessage.Country_CardOnKill);
            }
            else
            {
                //全灭敌方获得下一波敌方
                if (enemyList.FindAll(a => a.actorInfo.Wave == actor.actorInfo.Wave).Count == 0)
                {
                    PureSingleton<CountryBattleDataMgr>.instance.allEnemy.RemoveAll(a => a == actor.actorInfo.Wave);
                    MessageCenter.PostMessage(EMessage.Country_EnemyOnKill);
                }
            }
        }


        /// <summary>
        /// Outside our own city during a country battle, the check runs every frame so that
        /// soldiers appear without delay. In every other case it runs on the creation cooldown.
        /// </summary>
        public void CreateCard()
        {
            if (!PureSingleton<UIMainCityUtil>.instance.IsInMyCity &&
                PureSingleton<UIMainCityUtil>.instance.battleType == BattleType.CountryBattle)
                TimerBaseManager<TimerManager>.instance.DoFrameLoop(1, new Handler(CheckCardCreate), true);
            else
                TimerBaseManager<TimerManager>.instance.DoLoop(WorldRule.playerAI_Create_CD * 1000, new Handler(CheckCardCreate), true);
        }

        /// <summary>
        /// In our own city, creation stops once there are as many roles as cards. A new card is
        /// started only while NONE actors plus pending ones stay below the palace shootWildNum.
        /// Elsewhere the creator for the current battle type runs.
        /// </summary>
        private void CheckCardCreate()
        {
            if (PureSingleton<UIMainCityUtil>.instance.IsInMyCity)
            {
                if (roleList.Count >= PureSingleton<UICardDataMgr>.instance.AllCardList.Count)
                {
                    return;
                }
                if (HookCount < PureSingleton<UIMainCityDataMgr>.instance.buildingData.MyPalace.shootWildNum)
                {
                    CreateCardActor();
                }
            }
            else
            {
                switch (PureSingleton<UIMainCityUtil>.instance.battleType)
                {
                    case BattleType.WorldBossBattle:
                        if (PureSingleton<UIWorldBossDataMgr>.instance.initData != null)
                        {
                            CreateBossCard();
                        }
                        break;

                    case BattleType.PvpBattle:
                        // Enemy PvP cards are spawned only after at least one of our cards exists.
                        if (PureSingleton<PKBattleDataMgr>.instance.initData != null
                            && roleList.Count > 0)
                        {
                            CreateEnemyCard();
                        }
                        break;

                    case BattleType.CountryBattle:
                        {
                            //国战比较特殊，需要100%生成出小兵
                            if (PureSingleton<CountryBattleDataMgr>.instance.pushInit != null)
                            {
                                CreateCountryCard();
                            }
                        }
                        break;
                }
            }
        }

        public void UpdateAllActor()
        {
            // 避免异常删除角色列表中MonsterController组件为空的角色
            roleList.RemoveAll(a => a == null);
            // The Unity null check also matches actors whose objects were destroyed.
            enemyList.RemoveAll(a => a == null);
            // A fighter may leave the lists in its own update (dead, home, in the cave), so copies are walked.
            new List<HBattleActor>(roleList).ForEach(a => { a.MyUpdate(); });
            // Our side is updated before the enemies in every frame.
            new List<HBattleActor>(enemyList).ForEach(a => { a.MyUpdate(); });
        }

        public void CreateTaskMonster(List<BattleCardVo> enemyList)
        {
            for (int i = 0; i < enemyList.Count; i++)
            {
                CheckTaskMonsterCreate(enemyList[i]);
            }
        }

        /// <summary>
        /// Task monsters are created only when no other battle is active; otherwise the call does
        /// nothing.
        /// </summary>
        private void CheckTaskMonsterCreate(BattleCardVo battleCard)
        {
            if (PureSingleton<UIMainCityUtil>.instance.battleType == BattleType.NONE)
            {
                HBattleActorUtil.CreateActorJudge(HBattleActorUtil.GetActorInfo(battleCard, BattleType.MonsterTaskBattle, false));
            }
        }

        public void CreateTaskCard()
        {
            TimerBaseManager<TimerManager>.instance.DoLoop(WorldRule.playerAI_Create_CD * 1000, new Handler(CheckTaskCardCreate), true);
        }

        /// <summary>
        /// Creates one task card per tick and marks it wasCreate. The loop is stopped only when no
        /// card of the army is dead and every card is marked, so a dead card keeps the timer
        /// running.
        /// </summary>
        private void CheckTaskCardCreate()
        {
            if (PureSingleton<MonsterTaskBattleDataMgr>.instance.monsterBattle == null) return;

            List<BattleCardVo> temp = PureSingleton<MonsterTaskBattleDataMgr>.instance.monsterBattle.ourarmy;

            bool haveDeath = false;
            for (int i = 0; i < temp.Count; i++)
            {
                if (!IsInBattle(temp[i]) && !temp[i].cardVo.isDead)
                {
                    HBattleActorInfo actor = HBattleActorUtil.GetActorInfo(temp[i], BattleType.MonsterTaskBattle, false);
                    if (!HBattleActorUtil.CreateActorJudge(actor))
                    {
                        waitCreateList.Add(actor);
                    }

                    temp[i].wasCreate = true;
                    return;
                }
                else if (temp[i].cardVo.isDead)
                {
                    haveDeath = true;
                }
            }

            if (haveDeath || temp.Find(a => !a.wasCreate) != null) return;

            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CheckTaskCardCreate));
        }

        /// <summary>
        /// A card already on the field is switched to the task. Its info is rebuilt for
        /// MonsterTaskBattle and its walk to the monster point or patrol is reset. It is marked
        /// created only once it is at full HP, not heading home and not fighting. Until then it
        /// still returns true, so no second actor is made. A parked info is replaced with a task
        /// info and counts as created.
        /// </summary>
        private bool IsInBattle(BattleCardVo temp)
        {
            if (temp.wasCreate) return true;

            HBattleActor card = roleList.Find(a => a.actorInfo.CardID == temp.cardId);
            if (card != null)
            {
                if (card.actorInfo.BattleType != BattleType.MonsterTaskBattle)
                {
                    card.actorInfo = HBattleActorUtil.GetActorInfo(temp, BattleType.MonsterTaskBattle, false);

                    if (card.GetFightState() == BattleState.MovingToMonsterPoint
                        || card.GetFightState() == BattleState.Patrol)
                    {
                        card.ChangeFightState(BattleState.None);
                    }

                    //已经返回了就设置完成
                    if (card.actorInfo.HP == card.actorInfo.MaxHP && card.GetFightState() != BattleState.BackHome
                        && card.GetBattleList().Count == 0)
                    {
                        temp.wasCreate = true;
                    }
                }

                if (!temp.wasCreate && card.actorInfo.BattleType == BattleType.MonsterTaskBattle
                    && card.actorInfo.HP == card.actorInfo.MaxHP && card.GetBattleList().Count == 0
                        && card.GetFightState() != BattleState.BackHome)
                {
                    temp.wasCreate = true;
                }

                return true;
            }

            HBattleActorInfo waiting = waitCreateList.Find(a => a.CardID == temp.cardId);
            if (waiting != null)
            {
                waitCreateList.Remove(waiting);
                waitCreateList.Add(HBattleActorUtil.GetActorInfo(temp, BattleType.MonsterTaskBattle, false));
                temp.wasCreate = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends every monster-task actor, on both sides, into the TaskFinished state. Actors of
        /// other battle types are left alone.
        /// </summary>
        private void OnTaskFinished()
        {
            roleList.ForEach(a =>
            {
                if (a.actorInfo.BattleType == BattleType.MonsterTaskBattle)
                    a.ChangeFightState(BattleState.TaskFinished);
            });
            enemyList.ForEach(a =>
            {
                if (a.actorInfo.BattleType == BattleType.MonsterTaskBattle)
                    a.ChangeFightState(BattleState.TaskFinished);
            });
        }

        /// <summary>
        /// Assigns the cave army. Parked infos are switched to CaveTaskBattle, and existing actors
        /// get fresh info and stop walking to a monster point. Both kinds are dropped from the
        /// list, and the remaining ids are created by the coroutine. The loop runs backwards so
        /// that removals do not shift entries still to be visited.
        /// </summary>
        public void CreateCaveTaskCard()
        {
            PureSingleton<UITaskDataMgr>.instance.isWaiting = false;
            List<long> cardList = CollectionExtension.ToList<long>(PureSingleton<UICaveBattleDatMgr>.instance.caveBattleVo.ourarmy);
            for (int i = cardList.Count - 1; i >= 0; i--)
            {
                HBattleActorInfo waiting = waitCreateList.Find(a => a.CardID == cardList[i]);

                //如果卡牌还没生成
                if (waiting != null)
                {
                    waiting.BattleType = BattleType.CaveTaskBattle;
                    cardList.Remove(cardList[i]);
                }
                else
                {
                    //获取岩洞卡牌
                    CardVo card = PureSingleton<UICardDataMgr>.instance.GetCardOnly(cardList[i]);

                    if (IsCreate(card))
                    {
                        HBattleActor actor = GetCard(card.onlyId);
                        if (actor != null)
                        {
                            if (actor.actorInfo.BattleType != BattleType.CaveTaskBattle)
                            {
                                actor.actorInfo = HBattleActorUtil.GetActorInfo(card);

                                if (actor.GetFightState() == BattleState.MovingToMonsterPoint)
                                {
                                    actor.ChangeFightState(BattleState.None);
                                }
                            }
                            cardList.Remove(cardList[i]);
                        }
                    }
                }
            }

            Engine.Instance.StartCoroutine(CheckCaveCardCreate(cardList));
        }

        /// <summary>
        /// The cave data is checked once at the start. After that one card is created per cooldown,
        /// given in seconds for WaitForSeconds.
        /// </summary>
        private IEnumerator CheckCaveCardCreate(List<long> cardList)
        {
            if (PureSingleton<UICaveBattleDatMgr>.instance.caveBattleVo == null)
            {
                yield break;
            }

            for (int i = 0; i < cardList.Count; i++)
            {
                long temp = cardList[i];
                CardVo card = PureSingleton<UICardDataMgr>.instance.GetCardOnly(temp);
                HBattleActorUtil.CreateActorJudge(HBattleActorUtil.GetActorInfo(card));
                yield return new WaitForSeconds(WorldRule.playerAI_Create_CD);
            }
        }

        public void Dispose()
        {
            ClearAll();
        }

        /// <summary>
        /// Stops the creation timers and empties every list and queue. IsInit, the message handlers
        /// and the per-frame update from Init stay registered, so the manager goes on reacting to
        /// messages after a clear.
        /// </summary>
        public void ClearAll()
        {
            CurrentCreate = null;
            CountryCreateIndex = 0;
            monsterQueue.Clear();
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CreateMonster));
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CheckCardCreate));
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CheckTaskCardCreate));
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CreateEnemyCard));
            enemyList.Clear();
            roleList.Clear();
            waitCreateList.Clear();
        }

        /// <summary>
        /// Returns our roles within have_groupReward_distance of HBattleActorUtil.lastPoint,
        /// measured against each role's localPosition.
        /// </summary>
        internal List<HBattleActor> GetGroupGetList()
        {
            List<HBattleActor> actorList = new List<HBattleActor>();
            for (int i = 0; i < roleList.Count; i++)
            {
                if (Vector3.Distance(HBattleActorUtil.lastPoint, roleList[i].transform.localPosition)
                 <=
                 WorldRule.have_groupReward_distance) actorList.Add(roleList[i]);
            }

            return actorList;
        }
    }
}
