using System.Collections.Generic;
using UnityEngine;
using static GameType;
namespace battle
{
    /// <summary>
    /// Every fighter on the map. HBattleActorMgr runs it through MyUpdate each frame; the subclass
    /// state machines use the moves, attacks, buffs and report playing below. It is set up (parts,
    /// hate trigger, spot, Init, Battle_Add_Actor) once actorInfo is given, or at Start for a fighter
    /// that has none.
    /// </summary>
    public class HBattleActor : MonoBehaviour, IDamage
    {
        private HBattleActorInfo info;
        public HBattleActorInfo actorInfo
        {
            get { return info; }
            set
            {
                info = value;
                Begin();
            }
        }

        public HBattleActor Target;
        private List<HBattleActor> targetList = new List<HBattleActor>();
        /// <summary>
        /// Enemies inside the hate trigger. Destroyed and dying ones drop out on each read, since a
        /// destroyed collider sends no OnTriggerExit.
        /// </summary>
        public List<HBattleActor> TargetList
        {
            get
            {
                targetList.RemoveAll(a => a == null || a.actorInfo == null || a.actorInfo.HP <= 0);
                return targetList;
            }
        }

        public BattleState CurrentState;
        public HActorMove actorMove;
        public HActorAnimator actorAnimator;
        public Transform modelCentre;
        public Transform modelTop;
        /// <summary>
        /// Patrol centre, under StartPoint.
        /// </summary>
        public Vector3 CenterPoint;
        public bool isUsingSkill;
        public float coolDown;
        public float idleTime;
        public float waitTaskTime;
        private float patrolWait;
        private GameObject buffEffect;

        void Start()
        {
            Begin();
        }

        private void Begin()
        {
            if (actorMove != null)
                return;
            actorAnimator = new HActorAnimator(gameObject);
            actorMove = new HActorMove(this);
            modelCentre = AddPoint("ModelCentre", 1f);
            modelTop = AddPoint("ModelTop", 2f);
            if (actorInfo != null)
            {
                // Enemies within HateRange enter the trigger and are added by OnTriggerEnter.
                SphereCollider hate = GetComponent<SphereCollider>();
                if (hate == null)
                    hate = gameObject.AddComponent<SphereCollider>();
                hate.isTrigger = true;
                hate.radius = actorInfo.HateRange;
                // The fighter stands on its own spot, where its spawn effect was shown.
                MapPosCfgHelper pos = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance;
                actorMove.SetPositon(actorInfo.BattleType == BattleType.MonsterTaskBattle && !actorInfo.isCardSource
                    ? pos.GetMonsterPosition(actorInfo.EnemyPos) : pos.GetPosition(actorInfo.EnemyPos));
                if (actorInfo.BattleType == BattleType.WorldBossBattle)
                    MessageCenter.AddMessage<BattleReportVo>(EMessage.WorldBoss_PlayReport, OnPlayReport);
            }
            Init();
            if (actorInfo != null)
                MessageCenter.PostMessage(EMessage.Battle_Add_Actor, this);
        }

        private Transform AddPoint(string pointName, float height)
        {
            Transform point = new GameObject(pointName).transform;
            point.parent = transform;
            point.localPosition = Vector3.up * height;
            return point;
        }

        protected virtual void Init()
        {
        }

        public virtual void MyUpdate()
        {
        }

        #region 状态
        public BattleState GetFightState()
        {
            return CurrentState;
        }

        /// <summary>
        /// A dead fighter stays dead.
        /// </summary>
        public void ChangeFightState(BattleState state)
        {
            if (CurrentState == BattleState.Dead)
                return;
            CurrentState = state;
        }

        public void SetTarget(HBattleActor target)
        {
            Target = target;
        }

        /// <summary>
        /// Takes the nearest enemy in range; a card prefers one that no other card is fighting.
        /// </summary>
        public void SetTarget()
        {
            Target = null;
            HBattleActor near = GetNearTarget();
            if (near != null && actorInfo.isCardSource && PureSingleton<HBattleActorMgr>.instance.IsOtherCardTarget(near))
            {
                HBattleActor free = TargetList.Find(a => !PureSingleton<HBattleActorMgr>.instance.IsOtherCardTarget(a));
                if (free != null)
                    near = free;
            }
            Target = near;
        }

        public HBattleActor GetNearTarget()
        {
            HBattleActor near = null;
            float min = float.MaxValue;
            List<HBattleActor> list = TargetList;
            for (int i = 0; i < list.Count; i++)
            {
                float dist = Vector3.Distance(list[i].transform.position, transform.position);
                if (dist < min)
                {
                    min = dist;
                    near = list[i];
                }
            }
            return near;
        }

        /// <summary>
        /// The fighters whose target is this one.
        /// </summary>
        public List<HBattleActor> GetBattleList()
        {
            HBattleActorMgr mgr = PureSingleton<HBattleActorMgr>.instance;
            List<HBattleActor> list = mgr.roleList.FindAll(a => a != null && a.Target == this);
            list.AddRange(mgr.enemyList.FindAll(a => a != null && a.Target == this));
            return list;
        }
        #endregion

        #region 移动
        /// <summary>
        /// A scene click: the fighter walks to the point and patrols around it afterwards.
        /// </summary>
        public void MoveTo(Vector3 point)
        {
            CenterPoint = HBattleActorUtil.InverseTransformPoint(point);
            actorMove.MoveToTarget(point);
            ChangeFightState(BattleState.MovingToMonsterPoint);
        }

        /// <summary>
        /// Walks to a random point within patrol_radius of CenterPoint.
        /// </summary>
        public void SetRangeMove()
        {
            float r = (float)WorldRule.patrol_radius;
            actorMove.MoveToTarget(HBattleActorUtil.TransformPoint(CenterPoint + new Vector3(Random.Range(-r, r), 0, Random.Range(-r, r))));
        }

        /// <summary>
        /// One patrol step: once the walk has ended and the fighter has idled monster_idle seconds,
        /// it sets off again and true is returned.
        /// </summary>
        public bool SetPatrol()
        {
            if (actorMove.IsMoving)
                return false;
            idleTime += Time.deltaTime;
            if (idleTime < patrolWait)
                return false;
            idleTime = 0;
            patrolWait = Random.Range(WorldRule.monster_idle_minTime, WorldRule.monster_idle_maxTime);
            SetRangeMove();
            return true;
        }

        /// <summary>
        /// Within model_radius of the point of the last walk, measured on the ground.
        /// </summary>
        public bool IsNearTargetPoint()
        {
            Vector3 offset = actorMove.TargetPoint - transform.position;
            offset.y = 0;
            return offset.magnitude <= (float)WorldRule.model_radius;
        }

        /// <summary>
        /// Within FightRange of the target, or of the point of the last walk when there is none.
        /// </summary>
        public bool CheckIsNear()
        {
            Vector3 point = Target != null ? Target.transform.position : actorMove.TargetPoint;
            return Vector3.Distance(transform.position, point) <= actorInfo.FightRange;
        }
        #endregion

        #region 攻击
        /// <summary>
        /// 0 for a normal hit; with use_skill_chance, the id of one of the fighter's skills.
        /// </summary>
        public int GetAttackMode()
        {
            List<int> skills = actorInfo.AllSkill.FindAll(a => a != 0);
            if (skills.Count == 0 || Random.Range(0f, 1f) > WorldRule.use_skill_chance)
                return 0;
            return skills[Random.Range(0, skills.Count)];
        }

        public bool IsCantAttack()
        {
            return HasRestriction(RestrictionType.CantAttack);
        }

        public bool IsCantSkill()
        {
            return HasRestriction(RestrictionType.CantSkill);
        }

        public bool IsCantMove()
        {
            return HasRestriction(RestrictionType.CantMove);
        }

        private bool HasRestriction(RestrictionType type)
        {
            return actorInfo != null && actorInfo.CurrentBuff != null && actorInfo.CurrentBuff.Has(type);
        }

        public void Attack()
        {
            actorAnimator.Attack();
            if (Target != null)
                PlayHit(Target);
        }

        private void PlayHit(HBattleActor target)
        {
            if (!string.IsNullOrEmpty(actorInfo.HitEffects))
                HSkillUtil.PlayFx(actorInfo.HitEffects, target.transform, Vector3.zero);
        }

        public virtual void Damage(HBattleActor form, int damageNum)
        {
            ReduceHP(damageNum, false);
        }

        /// <summary>
        /// A hit from a battle report.
        /// </summary>
        public virtual void Damage(HBattleActor form, DamageVo damage)
        {
            ReduceHP(damage);
        }

        public virtual void SkillDamage(HBattleActor form, int damageNum)
        {
            ReduceHP(damageNum, true);
        }

        public void ReduceHP(int num, bool isSkill)
        {
            DamageVo damage = new DamageVo();
            // A fighter with a battle id is found by it, any other by its card id.
            damage.isTask = actorInfo.BattleID != 0;
            damage.cardId = actorInfo.CardID;
            damage.groupId = actorInfo.GroupID;
            damage.defenseId = actorInfo.BattleID;
            damage.damage = num;
            damage.isSkill = isSkill;
            ReduceHP(damage);
        }

        /// <summary>
        /// A negative damage heals, up to MaxHP. The number and the new HP are posted for the fight
        /// screens.
        /// </summary>
        private void ReduceHP(DamageVo damage)
        {
            if (actorInfo.HP <= 0)
                return;
            actorInfo.HP = Mathf.Clamp(actorInfo.HP - damage.damage, 0, actorInfo.MaxHP);
            MessageCenter.PostMessage(EMessage.Battle_Add_Damage, damage);
            MessageCenter.PostMessage(EMessage.Battle_Change_Hp, this);
            if (actorInfo.HP <= 0)
                Die();
        }

        /// <summary>
        /// At zero HP the fighter is hidden behind the dead effect, and after info_dead_needTime
        /// seconds Dead removes it.
        /// </summary>
        private void Die()
        {
            ChangeFightState(BattleState.Dead);
            actorMove.StopMove();
            RemoveBuff();
            MessageCenter.PostMessage(EMessage.Battle_Hide_Actor, this);
            HBattleActorUtil.CreateDeadEffect(gameObject);
            gameObject.SetActive(false);
            TimerBaseManager<TimerManager>.instance.DoOnce((int)(WorldRule.info_dead_needTime * 1000), new Handler(() =>
            {
                if (this != null)
                    Dead();
            }));
        }

        protected virtual void Dead()
        {
            MessageCenter.PostMessage(EMessage.Battle_Remove_Actor, this);
            Destroy(gameObject);
        }
        #endregion

        #region Buff
        public void AddBuff(int buffId)
        {
            if (buffId == 0 || BaseCfgHelper<BuffCfgHelper, BuffCfg>.instance.GetCfg(buffId) == null)
                return;
            RemoveBuff();
            actorInfo.CurrentBuff = new HBattleBuff(buffId);
            string fx = actorInfo.CurrentBuff.Buff().buffEffect;
            if (!string.IsNullOrEmpty(fx))
            {
                Transform fxTf = HSkillUtil.PlayFx(fx, transform, Vector3.zero);
                if (fxTf != null)
                    buffEffect = fxTf.gameObject;
            }
            actorMove.Hold(IsCantMove());
        }

        public void RemoveBuff()
        {
            if (buffEffect != null)
                Destroy(buffEffect);
            buffEffect = null;
            actorInfo.CurrentBuff = null;
            actorMove.Hold(false);
        }

        /// <summary>
        /// One tick of the buff: restoreHp percent of MaxHP is healed, or taken when negative.
        /// </summary>
        public void ExcuteBuffState()
        {
            int restore = actorInfo.MaxHP * actorInfo.CurrentBuff.Buff().restoreHp / 100;
            if (restore != 0)
                ReduceHP(-restore, false);
        }
        #endregion

        #region 战报
        /// <summary>
        /// Plays a pushed report when this fighter is its attacker.
        /// </summary>
        public void OnPlayReport(BattleReportVo report)
        {
            if (this == null || actorInfo == null || actorInfo.HP <= 0)
                return;
            if (report.groupId != actorInfo.GroupID || report.attackId != actorInfo.BattleID)
                return;
            PlayReport(report);
        }

        /// <summary>
        /// Monster task fights run on the saved report list, in order: when the first report is
        /// this fighter's, it is played after the fighter's CoolDown. A fighter left waiting
        /// task_wait_speak_time seconds falls back to None and finds its way again.
        /// </summary>
        protected void MonsterTaskFight()
        {
            if (isUsingSkill)
                return;
            MonsterTaskBattleDataMgr mgr = PureSingleton<MonsterTaskBattleDataMgr>.instance;
            BattleReportVo report = mgr.GetBattleReport(actorInfo.GroupID, actorInfo.BattleID);
            if (report == null)
            {
                waitTaskTime += Time.deltaTime;
                if (waitTaskTime >= WorldRule.task_wait_speak_time)
                {
                    waitTaskTime = 0;
                    ChangeFightState(BattleState.None);
                }
                return;
            }
            waitTaskTime = 0;
            coolDown += Time.deltaTime;
            if (coolDown < actorInfo.CoolDown)
                return;
            coolDown = 0;
            mgr.RemoveReport(report);
            PlayReport(report);
        }

        /// <summary>
        /// A report with a skill id plays that skill on its defenders; any other is a normal hit on
        /// each of them.
        /// </summary>
        private void PlayReport(BattleReportVo report)
        {
            if (report.skillId != 0)
            {
                HSkillUtil.UseSkill(this, report.defense, report.skillId, actorInfo.SkillCooling);
                return;
            }
            actorAnimator.Attack();
            for (int i = 0; i < report.defense.Count; i++)
            {
                HBattleActor target = report.defense[i].GetActor();
                if (target == null)
                    continue;
                transform.LookAt(target.transform);
                PlayHit(target);
                target.Damage(this, report.defense[i]);
            }
        }
        #endregion
    }
}
