/*
 * Static helpers that spawn battle actors and their effects under the scene object StartPoint.
 * CreateActorJudge decides when an actor appears: a card still resting in the hostel waits
 * HostelResttime seconds, and an enemy first shows the spawn effect at its configured spot and
 * waits info_create_needTime seconds. CreateActor then instantiates the model, attaches the AI
 * component chosen by battle type, source and monster type, and registers the actor with
 * HBattleActorMgr. The effect helpers clone prefabs that InitPrefab caches, and lastPoint is
 * shared state written by MonsterAI.Dead and read by CreateBox.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static GameType;
namespace battle
{
    public class HBattleActorUtil
    {

        /// <summary>
        /// Local spawn position under StartPoint for every actor CreateActor makes.
        /// </summary>
        static Vector3 CreatePosition = new Vector3(16, 6, 49);

        static GameObject startPoint;

        static GameObject yingzi;

        static GameObject DeadEffect;

        static GameObject CreateEffect;

        static GameObject FX_xuanzhong;

        static GameObject CurrentSelectEffect;

        static GameObject Box;

        /// <summary>
        /// The StartPoint object is looked up by name and cached, and Unity's null test turns true
        /// once the cached object is destroyed, so a new scene's StartPoint is found again.
        /// </summary>
        public static GameObject StartPoint
        {
            get{
                if(startPoint==null){
                    startPoint = GameObject.Find("StartPoint");
                }
                return startPoint;
            }
        }

        public static void InitPrefab()
        {
            CreateEffect = AssetMgr.LoadFx("FX_sheng");
            yingzi = AssetMgr.LoadFx("yingzi");
            DeadEffect = AssetMgr.LoadFx("FX_si");
            Box = AssetMgr.LoadFx("FX_baoxiang");
            FX_xuanzhong = AssetMgr.LoadFx("FX_xuanzhong");
        }

        /// <summary>
        /// These two convert between world space and the local space of StartPoint, which parents
        /// all spawned actors and effects.
        /// </summary>
        public static Vector3 TransformPoint(Vector3 point)
        {
            return StartPoint.transform.TransformPoint(point);
        }

        public static Vector3 InverseTransformPoint(Vector3 point)
        {
            return StartPoint.transform.InverseTransformPoint(point);
        }

        internal static int currNear = 1;
        /// <summary>
        /// 攻击队形
        /// </summary>
        /// <param name="center"></param>
        /// <returns></returns>
        internal static Vector3 GetNear(Vector3 center)
        {
            // GetNear works in StartPoint space and shifts each call's point sideways in steps of
            // 0.35, alternating sides. Integer division gives steps 0, 1, 1, 2, 2 for currNear 1
            // to 5, and parity flips the sign, so the offsets are 0, 0.35 left, 0.35 right, 0.7
            // left and 0.7 right. currNear grows with every call.
            Vector3 pos = StartPoint.transform.InverseTransformPoint(center);
            pos += currNear / 2 * Vector3.left * Mathf.Pow(-1, currNear) * 0.35f;
            currNear++;
            return StartPoint.transform.TransformPoint(pos);
        }

        public static void CreateActor(List<HBattleActorInfo> actorInfoList)
        {
            actorInfoList.ForEach((actorInfo) =>
            {
                CreateActorJudge(actorInfo);
            });
        }

        /// <summary>
        /// Returns false only when a resting card's creation is deferred; enemies also appear later
        /// but return true.
        /// </summary>
        public static bool CreateActorJudge(HBattleActorInfo actorInfo)
        {
            //自己的卡牌
            if (actorInfo.isCardSource)
            {
                CardVo card = actorInfo.CardVo;
                //还在客栈里
                if (PureSingleton<UIMainCityUtil>.instance.IsInMyCity && card != null && card.isRest)
                {
                    // The delay is HostelResttime seconds times 1000, truncated, so 2.5 becomes
                    // 2500. If the player has left their city when the timer fires, the card's
                    // rest flag is cleared and nothing is created.
                    TimerBaseManager<TimerManager>.instance.DoOnce((int)(actorInfo.HostelResttime*1000), new Handler(() =>
                    {
                        if (!PureSingleton<UIMainCityUtil>.instance.IsInMyCity)
                        {
                            card.isRest = false;
                            return;
                        }
                        CreateActor(actorInfo);
                    }));
                    return false;
                }
                else
                {
                    CreateActor(actorInfo);
                }
            }
            else
            {
                // The spawn effect uses the monster position from the config in task battles and
                // the general position otherwise.
                GameObject createEffect = GameObjectUtil.AddChild(StartPoint, CreateEffect);
                if (actorInfo.BattleType == BattleType.MonsterTaskBattle)
                {
                    createEffect.transform.localPosition = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.GetMonsterPosition(actorInfo.EnemyPos);
                }
                else
                {
                    createEffect.transform.localPosition = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.GetPosition(actorInfo.EnemyPos);
                }
                TimerBaseManager<TimerManager>.instance.DoOnce((int)(WorldRule.info_create_needTime * 1000), new Handler(() =>
                {
                    CreateActor(actorInfo);
                }));
            }
            return true;
        }


        public static void CreateActor(HBattleActorInfo actorInfo)
        {
            // Field monsters (not card-based, BattleType NONE) are dropped while UIMainCityUtil
            // reports a non-zero battleType. This also covers field monsters whose delayed
            // creation fires after such a battle has started.
            if (PureSingleton<UIMainCityUtil>.instance.battleType != 0 && !actorInfo.isCardSource && actorInfo.BattleType == BattleType.NONE)
            {
                return;
            }
            GameObject model = HBattleResCache.LoadCard(actorInfo.Model);
            if (model == null)
            {
                OutLog.LogError(new object[] { "create model is null, model name = " + actorInfo.Model });
                return;
            }
            GameObject actorObj = GameObjectUtil.AddChild(StartPoint, model, CreatePosition, Quaternion.identity);
            if (yingzi != null)
            {
                GameObjectUtil.AddChild(actorObj, yingzi);
            }
            HBattleActor battleActor;
            // Order of choice: country battles pick a side by IsOur, then cards get PlayerAI, then
            // world bosses get BossAI, and everything else gets MonsterAI. Cards outside world
            // boss battles, and world bosses, are turned 180 degrees about Y.
            if (actorInfo.BattleType == BattleType.CountryBattle)
            {
                if (actorInfo.IsOur)
                {
                    battleActor = actorObj.AddComponent<ContryPlayerAI>();
                }
                else
                {
                    battleActor = actorObj.AddComponent<CountryEnemyAI>();
                }

            }
            else if (actorInfo.isCardSource)
            {
                if (actorInfo.BattleType != BattleType.WorldBossBattle && actorInfo.BattleType != BattleType.CountryBattle)
                {
                    actorObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
                }
                battleActor = actorObj.AddComponent<PlayerAI>();
            }
            else if (actorInfo.MonsterType == MonsterType.WorldBoss)
            {
                actorObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
                battleActor = actorObj.AddComponent<BossAI>();
            }
            else
            {
                battleActor = actorObj.AddComponent<MonsterAI>();
            }
            // AddComponent runs Awake at once, before actorInfo is assigned here, so Awake cannot
            // rely on actorInfo.
            battleActor.actorInfo = actorInfo;
            if (actorInfo.isCardSource)
            {
                // The object name joins a side prefix with the name, card id and group id, using
                // one pattern for own cards and another for enemies.
                actorObj.name = string.Format("我方_名字({0})_ID({1})_组({2})", battleActor.actorInfo.Name, battleActor.actorInfo.CardID, battleActor.actorInfo.GroupID);
            }
            else
            {
                actorObj.name = string.Format("敌方_名字({0})_ID({1})_组({2})", battleActor.actorInfo.Name, battleActor.actorInfo.CardID, battleActor.actorInfo.GroupID);
            }
            PureSingleton<HBattleActorMgr>.instance.AddActor(battleActor);

        }

        public static TestSkillActor CreateTestSkillActor(SkillTestInfo testInfo, Vector3 localPosition)
        {
            // This loads through AssetMgr.LoadCard, not HBattleResCache. An existing HBattleActor
            // is destroyed, which takes effect at the end of the frame, and the position is set
            // through actorMove one frame later.
            GameObject model = AssetMgr.LoadCard(testInfo.Model);
            if (model == null)
            {
                OutLog.LogError(new object[] { "create model is null, model name = " + testInfo.Model });
                return null;
            }
            GameObject actorObj = GameObjectUtil.AddChild(StartPoint, model);
            if (yingzi != null)
            {
                GameObjectUtil.AddChild(actorObj, yingzi);
            }
            HBattleActor HBattleActor = actorObj.GetComponent<HBattleActor>();
            if (HBattleActor != null)
            {
                GameObject.Destroy(HBattleActor);
            }
            TestSkillActor battleActor = actorObj.AddComponent<TestSkillActor>();
            battleActor.info = testInfo;
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, new Handler(() =>
            {
                battleActor.actorMove.SetPositon(localPosition);
            }));
            return battleActor;
        }

        public static void DeathActor(HBattleActor actor)
        {
            if (actor == null)
            {
                return;

            }
            // The actor is unregistered before it is destroyed, and any exception is logged and
            // swallowed.
            try
            {
                PureSingleton<HBattleActorMgr>.instance.RemoveActor(actor);
                GameObjectUtil.Destroy(actor);
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }

        }

        public static HBattleActorInfo GetActorInfo(CardVo card)
        {
            return new HBattleRoleInfo(new BattleObject(card));
        }
        internal static HBattleActorInfo GetActorInfo(MonsterVo monsterVo, int positionID, int groupID, GameType.BattleType battleType)
        {
            return new HBattleMonsterInfo(new BattleObject(monsterVo, positionID, groupID, battleType));
        }

        internal static HBattleActorInfo GetActorInfo(BattleCardVo battleCard, BattleType battleType, bool isOur = false)
        {
            // configSource 0 builds role info on the given side, and any other value builds
            // monster info that is never our side.
            if (battleCard.configSource == 0)
                return new HBattleRoleInfo(new BattleObject(battleCard, battleType, isOur));
            return new HBattleMonsterInfo(new BattleObject(battleCard, battleType, false));
        }

        public static GameObject CreateFlag(FlagType type)
        {
            GameObject flag = null;
            switch (type)
            {
                case FlagType.Cave:
                    flag = AssetMgr.LoadFx("qizi_dongku");
                    break;
                case FlagType.MonsterTask:
                    // The current monster task's config picks the boss or the normal flag.
                    MonsterTaskCfg monsterCfg = BaseCfgHelper<MonsterTaskCfgHelper, MonsterTaskCfg>.instance.GetCfg(PureSingleton<MonsterTaskBattleDataMgr>.instance.monsterBattle.taskId);
                    if (monsterCfg.IsBoss)
                    {
                        flag = AssetMgr.LoadFx("qizi_daBoss");
                    }
                    else
                    {
                        flag = AssetMgr.LoadFx("qizi_daguai");
                    }
                    break;
            }
            GameObject go = GameObjectUtil.AddChild(StartPoint, flag);
            return go;

        }
        public static GameObject CreateDeadEffect(GameObject parent)
        {
            // The effect is parented to StartPoint, not to the dying actor, and only its world
            // position is copied, so it outlives the actor.
            GameObject go = GameObjectUtil.AddChild(StartPoint, DeadEffect);
            go.transform.position = parent.transform.position;
            return go;
        }

        internal static Vector3 lastPoint=new Vector3();

        internal static void CreateBox(RewardResultVo rewardResultVo)
        {
            GameObject go = GameObjectUtil.AddChild(StartPoint, Box);
            // lastPoint is local to StartPoint, like the localPosition that MonsterAI.Dead stores,
            // so the chest appears where the monster died.
            go.transform.localPosition = lastPoint;
            // Each chest keeps its own reward and posts it after 500 ms.
            TimerBaseManager<TimerManager>.instance.DoOnce(500, new Handler(() => PostReward(rewardResultVo)));
        }

        /// <summary>
        /// Posts one Create_Guaji_Reward per entry: cards first with num 1, then items with their
        /// own count. Example: two cards and one item of 5 give three messages, the last with num
        /// 5.
        /// </summary>
        private static void PostReward(RewardResultVo needPost)
        {
            if (needPost == null)
            {
                return;
            }
            for (int i = 0; i < needPost.cards.Count; i++)
            {
                GuajiRewardData rewardData = new GuajiRewardData();
                rewardData.isItem = false;
                rewardData.id = needPost.cards[i].cardId;
                rewardData.num = 1;
                MessageCenter.PostMessage(EMessage.Create_Guaji_Reward, new object[] { rewardData });

            }
            for (int i = 0; i < needPost.items.Count; i++)
            {
                GuajiRewardData rewardData = new GuajiRewardData();
                rewardData.isItem = true;
                rewardData.id = needPost.items[i].itemId;
                rewardData.num = needPost.items[i].num;
                MessageCenter.PostMessage(EMessage.Create_Guaji_Reward, new object[] { rewardData });
            }
        }

        public static void CreateSelectEffect(HBattleActor centerActor)
        {
            // One selection effect is shared and created on first use. A non-null actor gets it at
            // local zero, while null moves it back under StartPoint and hides it so it is not
            // destroyed with an earlier actor.
            if (CurrentSelectEffect == null)
            {
                CurrentSelectEffect = GameObjectUtil.AddChild(StartPoint, FX_xuanzhong);
            }
            if (centerActor != null)
            {
                CurrentSelectEffect.SetActive(true);
                CurrentSelectEffect.transform.parent = centerActor.transform;
                CurrentSelectEffect.transform.localPosition = Vector3.zero;
            }
            else {
                CurrentSelectEffect.transform.parent = StartPoint.transform;
                CurrentSelectEffect.SetActive(false);
            }
        }
    }
}
