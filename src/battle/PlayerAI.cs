/*
 * Drives a player card actor each frame through a state machine whose branches depend on its
 * battle type. In player-versus-player battles it walks to a clicked point or to an enemy and
 * starts mutual fights through PKToBattle. In world boss battles it approaches a monster and sends
 * an attack request. In other types it hunts, patrols, walks to task or cave points, and goes home
 * when hurt or after a random time outside. Trigger colliders keep TargetList filled with
 * opponents in range, and both Dead and the back-home path remove the actor and destroy its
 * object.
 */
namespace battle
{
    using System.Collections.Generic;
    using UnityEngine;

    public class PlayerAI : HBattleActor
    {
        /// <summary>
        /// Seconds spent outside, summed only in the path for types other than PvP and world boss,
        /// and compared with myOutSideTime in NeedBackHome.
        /// </summary>
        private float outSideTime = 0f;
        private int myOutSideTime = 0;
        private int currentPosID;

        public PlayerAI()
        {
        }

        private void Awake()
        {
            // The tag is how other actors' trigger handlers recognise this actor as a PlayerAI.
            base.tag = "PlayerAI";
            MessageCenter.AddMessage<BattleReportVo>(EMessage.PKOnFight, new Handler<BattleReportVo>(this.OnPlayReport));
        }

        protected override void Init()
        {
            base.transform.localScale = (Vector3) (Vector3.one * base.actorInfo.Scale);
            // The integer overload of Random.Range excludes the maximum, so the stay lasts from
            // player_outside_time_min up to one below player_outside_time_max.
            this.myOutSideTime = Random.Range(WorldRule.player_outside_time_min, WorldRule.player_outside_time_max);
        }

        private void OnTriggerEnter(Collider other)
        {
            // In PvP only enemy-side PlayerAI actors of the same battle type become targets; in
            // other types only monsters of the same battle type do, and none while the actor is
            // heading home.
            if (base.actorInfo.BattleType == GameType.BattleType.PvpBattle)
            {
                if (other.transform.tag.CompareTo("PlayerAI") == 0)
                {
                    PlayerAI component = other.gameObject.GetComponent<PlayerAI>();
                    if (((component != null) && (component.actorInfo.BattleType == base.actorInfo.BattleType)) && (base.actorInfo.IsOur != component.actorInfo.IsOur))
                    {
                        base.TargetList.Add(component);
                        // A target that enters range mid-fight is engaged at once with its own
                        // ToBattle request.
                        if (base.GetFightState() == BattleState.Fighting)
                        {
                            PKBattleRequest.ToBattle(base.actorInfo.GroupID, base.actorInfo.BattleID, component.actorInfo.BattleID);
                        }
                    }
                }
            }
            else if (other.transform.tag.CompareTo("MonsterAI") == 0)
            {
                MonsterAI item = other.gameObject.GetComponent<MonsterAI>();
                if (((item != null) && (base.CurrentState != BattleState.BackHome)) && (item.actorInfo.BattleType == base.actorInfo.BattleType))
                {
                    base.TargetList.Add(item);
                }
            }
        }

        private void OnTriggerExit(Collider other)
        {
            // Mirrors OnTriggerEnter so that TargetList holds only opponents still in range;
            // removing a monster does not depend on the current state.
            if (base.actorInfo.BattleType == GameType.BattleType.PvpBattle)
            {
                if (other.transform.tag.CompareTo("PlayerAI") == 0)
                {
                    PlayerAI component = other.gameObject.GetComponent<PlayerAI>();
                    if (((component != null) && (component.actorInfo.BattleType == base.actorInfo.BattleType)) && (base.actorInfo.IsOur != component.actorInfo.IsOur))
                    {
                        base.TargetList.Remove(component);
                    }
                }
            }
            else if (other.transform.tag.CompareTo("MonsterAI") == 0)
            {
                MonsterAI item = other.gameObject.GetComponent<MonsterAI>();
                if ((item != null) && (item.actorInfo.BattleType == base.actorInfo.BattleType))
                {
                    base.TargetList.Remove(item);
                }
            }
        }

        public override void MyUpdate()
        {
            // Unity's overloaded == makes this true for a destroyed component; dead actors stop
            // updating.
            if (((this == null) || (base.gameObject == null)) || (base.actorInfo.HP <= 0))
            {
                return;
            }
            if (base.actorInfo.BattleType == GameType.BattleType.PvpBattle)
            {
                HBattleActor target;
                // In PvP idle, an actor on our side goes to a point the player clicked; without
                // one it goes to its existing Target, or to the enemy that GetPKEnemy returns if
                // it has none.
                if (base.CurrentState == BattleState.None)
                {
                    if ((PureSingleton<PKBattleDataMgr>.instance.targetPoint != Vector3.zero) && base.actorInfo.IsOur)
                    {
                        if (base.actorMove != null)
                        {
                            base.actorMove.MoveToTarget(PureSingleton<PKBattleDataMgr>.instance.targetPoint);
                            base.ChangeFightState(BattleState.MovingToMonsterPoint);
                        }
                    }
                    else if (Target == null)
                    {
                        if (base.actorMove != null)
                        {
                            target = PureSingleton<HBattleActorMgr>.instance.GetPKEnemy(base.actorInfo.IsOur);
                            if (target != null)
                            {
                                base.actorMove.MoveToTarget(target.transform.position);
                                base.ChangeFightState(BattleState.MovingToMonsterPoint);
                            }
                        }
                    }
                    else
                    {
                        base.actorMove.MoveToTarget(Target.transform.position);
                        base.ChangeFightState(BattleState.MovingToMonsterPoint);
                    }
                    return;
                }
                // On reaching the point the actor waits; an opponent that enters range first
                // diverts it to MovingToTarget.
                if (base.CurrentState == BattleState.MovingToMonsterPoint)
                {
                    if (base.IsNearTargetPoint())
                    {
                        base.ChangeFightState(BattleState.Waiting);
                        base.actorMove.StopMove();
                        base.actorAnimator.Move(false);
                    }
                    else if ((Target == null) && (base.TargetList.Count > 0))
                    {
                        Target = base.TargetList[0];
                        base.actorMove.MoveToTarget(Target.transform.position);
                        base.ChangeFightState(BattleState.MovingToTarget);
                    }
                    return;
                }
                // The actor follows its target until CheckIsNear holds, then PKToBattle starts the
                // fight; with no target a moving actor goes idle while a waiting one keeps
                // waiting.
                if ((base.CurrentState == BattleState.MovingToTarget) || (base.CurrentState == BattleState.Waiting))
                {
                    if ((Target == null) && (base.TargetList.Count > 0))
                    {
                        Target = base.TargetList[0];
                    }
                    if (Target != null)
                    {
                        base.actorMove.MoveToTarget(Target.transform.position);
                        if (base.CheckIsNear())
                        {
                            this.PKToBattle();
                        }
                    }
                    else if (base.CurrentState != BattleState.Waiting)
                    {
                        base.ChangeFightState(BattleState.None);
                    }
                    return;
                }
                // Fighting lasts while a target remains; any state not handled above falls back to
                // None.
                if (base.CurrentState == BattleState.Fighting)
                {
                    if ((Target == null) && (base.TargetList.Count > 0))
                    {
                        Target = base.TargetList[0];
                    }
                    if (Target == null)
                    {
                        base.ChangeFightState(BattleState.None);
                    }
                }
                else
                {
                    base.ChangeFightState(BattleState.None);
                }
                return;
            }
            if (base.actorInfo.BattleType == GameType.BattleType.WorldBossBattle)
            {
                HBattleActor monster;
                if (base.CurrentState == BattleState.None)
                {
                    // World boss: picks the monster for currentPosID and walks to a point near it
                    // given by HBattleActorUtil.GetNear.
                    monster = PureSingleton<HBattleActorMgr>.instance.GetMonster(this.currentPosID, base.actorInfo.BattleType);
                    if (monster != null)
                    {
                        Target = monster;
                        base.actorMove.MoveToTarget(HBattleActorUtil.GetNear(Target.transform.position));
                        base.ChangeFightState(BattleState.MovingToMonsterPoint);
                    }
                }
                else if (base.CurrentState == BattleState.MovingToMonsterPoint)
                {
                    if (Target == null)
                    {
                        if (base.TargetList.Count > 0)
                        {
                            Target = base.TargetList[0];
                        }
                        else
                        {
                            base.ChangeFightState(BattleState.None);
                        }
                    }
                    // When close, the attack goes to the server through UIWorldBossRequest and the
                    // actor stands still in Fighting.
                    if (base.CheckIsNear())
                    {
                        UIWorldBossRequest.Atack(base.actorInfo.GroupID, base.actorInfo.BattleID, Target.actorInfo.BattleID);
                        base.ChangeFightState(BattleState.Fighting);
                        base.actorMove.StopMove();
                        base.actorAnimator.Move(false);
                    }
                }
                return;
            }
            this.outSideTime += Time.deltaTime;
            if (base.actorInfo.BattleType == GameType.BattleType.NONE)
            {
                if (base.actorInfo.CurrentBuff != null)
                {
                    // Buff tick: each time serviceTime has advanced at least 1000 since the last
                    // tick, expiredTime drops by one; with expiredTime 2 the buff applies at 1 and
                    // at 0 and is removed at -1.
                    if ((TimerManager.serviceTime - base.actorInfo.CurrentBuff.lastExcuteTime) >= 0x3e8L)
                    {
                        base.actorInfo.CurrentBuff.expiredTime -= 1L;
                        base.actorInfo.CurrentBuff.lastExcuteTime = TimerManager.serviceTime;
                        if (base.actorInfo.CurrentBuff.expiredTime >= 0L)
                        {
                            base.ExcuteBuffState();
                        }
                        else
                        {
                            base.RemoveBuff();
                        }
                    }
                    // Stops here if the actor is Dead after the buff step.
                    if (base.CurrentState == BattleState.Dead)
                    {
                        return;
                    }
                }
            }
            // Outside PvP and world boss, each active state has its own handler.
            if (base.CurrentState == BattleState.Fighting)
            {
                this.HookFight();
            }
            else if (base.CurrentState == BattleState.CaveTaskMoving)
            {
                this.MovingToCave();
            }
            else if (base.CurrentState == BattleState.MovingToTarget)
            {
                this.MoveToTarget();
            }
            else if (base.CurrentState == BattleState.TaskFight)
            {
                this.MonsterTaskFight();
            }
            else if (base.CurrentState == BattleState.TaskFinished)
            {
                this.MonsterTaskFinished();
            }
            else
            {
                // In every state not listed above, an opponent in range interrupts and is chased;
                // this check runs before arrival, patrol or going home.
                if (base.TargetList.Count > 0)
                {
                    this.SetTarget();
                    base.actorMove.MoveToTarget(this.Target.transform.position);
                    base.CurrentState = BattleState.MovingToTarget;
                    return;
                }
                if (base.CurrentState == BattleState.MovingToMonsterPoint)
                {
                    // Monster task cards also count as arrived when near the target point, even if
                    // the move has not finished.
                    if (base.actorMove.IsMoveToTarget() || ((base.actorInfo.BattleType == GameType.BattleType.MonsterTaskBattle) && base.IsNearTargetPoint()))
                    {
                        this.ArriveTarget();
                        return;
                    }
                }
                else
                {
                    if (base.actorInfo.BattleType == GameType.BattleType.CaveTaskBattle)
                    {
                        this.MoveToCave();
                        return;
                    }
                    // A monster task card joins the battle only at full HP while a battle is
                    // active; NeedBackHome sends any task card below full HP home.
                    if (((base.actorInfo.BattleType == GameType.BattleType.MonsterTaskBattle) && (base.actorInfo.HP == base.actorInfo.MaxHP)) && ((PureSingleton<MonsterTaskBattleDataMgr>.instance.monsterBattle != null) && (base.CurrentState != BattleState.BackHome)))
                    {
                        base.ChangeFightState(BattleState.MovingToMonsterPoint);
                        base.actorMove.MoveToTarget(HBattleActorUtil.TransformPoint(PureSingleton<MonsterTaskBattleDataMgr>.instance.BattlePosition.position));
                        return;
                    }
                    if (base.CurrentState == BattleState.Patrol)
                    {
                        // The back-home check runs only when SetPatrol returns true.
                        bool flag = this.SetPatrol();
                        if (flag && this.NeedBackHome())
                        {
                            this.BackHome();
                        }
                        return;
                    }
                }
                // Idle: the actor goes home if NeedBackHome says so, and otherwise heads for or
                // patrols the monster area.
                if (base.CurrentState == BattleState.None)
                {
                    if (this.NeedBackHome())
                    {
                        this.BackHome();
                    }
                    else
                    {
                        this.MoveToMonsterPoint();
                    }
                }
                else if ((base.CurrentState == BattleState.BackHome) && base.IsNearTargetPoint())
                {
                    CardVo cardVo = base.actorInfo.CardVo;
                    cardVo.isRest = true;
                    MessageCenter.PostMessage(EMessage.Building_Rest, new object[] { cardVo });
                    MessageCenter.PostMessage(EMessage.Card_BackHome, new object[] { base.actorInfo.CardID });
                    MessageCenter.PostMessage(EMessage.Battle_Remove_Actor, new object[] { this });
                    Object.Destroy(base.gameObject);
                }
            }
        }

        private bool NeedBackHome()
        {
            // The threshold is 30%: with MaxHP 100, HP 30 qualifies and HP 31 does not.
            bool flag = base.actorInfo.HP <= (base.actorInfo.MaxHP * 0.3f);
            // A monster task card at full HP never goes home, even after its outside time runs
            // out.
            if ((base.actorInfo.HP == base.actorInfo.MaxHP) && (base.actorInfo.BattleType == GameType.BattleType.MonsterTaskBattle))
            {
                return false;
            }
            if (flag)
            {
                BaseCfgHelper<CardSpeakCfgHelper, CardSpeakCfg>.instance.SetSpeak(this, CardSpeakType.HpNotEnough, new object[0]);
            }
            // Returns true when HP is at or below 30%, when a monster task card is hurt at all, or
            // when the random outside time has passed.
            return ((flag || ((base.actorInfo.BattleType == GameType.BattleType.MonsterTaskBattle) && (base.actorInfo.HP < base.actorInfo.MaxHP))) || (this.outSideTime >= this.myOutSideTime));
        }

        protected void CheckTarget()
        {
            if (base.TargetList.Count > 0)
            {
                this.SetTarget();
                base.actorMove.MoveToTarget(this.Target.transform.position);
                base.ChangeFightState(BattleState.MovingToTarget);
            }
        }

        private void HookFight()
        {
            if (!base.isUsingSkill)
            {
                // The cooldown stands still while a skill plays; each time it reaches
                // actorInfo.CoolDown it resets and one action is tried.
                base.coolDown += Time.deltaTime;
                if (base.coolDown >= base.actorInfo.CoolDown)
                {
                    base.coolDown = 0f;
                    if ((Target == null) || (Target.actorInfo.HP <= 0))
                    {
                        // A lost or dead target ends the fight: the actor goes idle if nothing
                        // else is in range, otherwise MovingToMonsterPoint, where the generic path
                        // picks the next target.
                        if (base.TargetList.Count == 0)
                        {
                            base.ChangeFightState(BattleState.None);
                        }
                        else
                        {
                            base.ChangeFightState(BattleState.MovingToMonsterPoint);
                        }
                        return;
                    }
                    int attackMode = base.GetAttackMode();
                    // Mode 0 is a basic attack; any other value is a skill id, which is also used
                    // to look up the SkillCfg name spoken below.
                    if (attackMode == 0)
                    {
                        if (base.IsCantAttack())
                        {
                            // The cooldown was already reset, so a blocked attack waits a full
                            // period.
                            return;
                        }
                        // A target that is still out of reach after the move has finished is
                        // dropped.
                        if ((Target == null) || (base.actorMove.IsMoveToTarget() && !base.CheckIsNear()))
                        {
                            Target = null;
                            if (base.TargetList.Count == 0)
                            {
                                base.ChangeFightState(BattleState.None);
                            }
                            else
                            {
                                base.ChangeFightState(BattleState.MovingToMonsterPoint);
                            }
                            return;
                        }
                        base.transform.LookAt(Target.transform);
                        this.Attack();
                        Target.Damage(this, base.actorInfo.Attack);
                        // The kill line is spoken only if this hit left the target Dead.
                        if (Target.GetFightState() == BattleState.Dead)
                        {
                            BaseCfgHelper<CardSpeakCfgHelper, CardSpeakCfg>.instance.SetSpeak(this, CardSpeakType.KillMonster, new object[0]);
                        }
                        return;
                    }
                    if (!base.IsCantSkill())
                    {
                        // UseSkill receives the whole TargetList along with Target and the skill
                        // cooling value.
                        HSkillUtil.UseSkill(this, Target, attackMode, base.TargetList, base.actorInfo.SkillCooling);
                        BaseCfgHelper<CardSpeakCfgHelper, CardSpeakCfg>.instance.SetSpeak(this, CardSpeakType.UseSkill, new object[] { BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(attackMode).Name });
                    }
                }
            }
        }

        private void MonsterTaskFinished()
        {
            // The card is released from the battle before it walks home.
            PureSingleton<UICardDataMgr>.instance.SetCardState(base.actorInfo.CardID, GameType.BattleType.NONE);
            this.BackHome();
        }

        private void ArriveTarget()
        {
            switch (base.actorInfo.BattleType)
            {
                case GameType.BattleType.MonsterTaskBattle:
                    // Monster task cards stop and register with MonsterTaskBattleDataMgr by battle
                    // id; the last arrival triggers the attack request.
                    base.ChangeFightState(BattleState.TaskFight);
                    base.actorAnimator.Move(false);
                    base.actorMove.StopMove();
                    PureSingleton<MonsterTaskBattleDataMgr>.instance.ArriveTarget(base.actorInfo.BattleID);
                    base.waitTaskTime = 0f;
                    break;

                default:
                    // Other types go idle, so the next MoveToMonsterPoint call, with CenterPoint
                    // now set, switches to patrol.
                    base.ChangeFightState(BattleState.None);
                    break;
            }
        }

        internal void MoveToMonsterPoint()
        {
            HBattleActor monster;
            // CenterPoint equal to Vector3.zero means no area is assigned yet: the first call
            // picks the monster at currentPosID or a patrol point from config and walks there, and
            // later calls patrol around it with range moves.
            if (base.CenterPoint == Vector3.zero)
            {
                monster = PureSingleton<HBattleActorMgr>.instance.GetMonster(this.currentPosID, base.actorInfo.BattleType);
                Vector3 position;
                if (monster == null)
                {
                    base.CenterPoint = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.GetParrol();
                    position = HBattleActorUtil.TransformPoint(base.CenterPoint);
                }
                else
                {
                    base.CenterPoint = monster.CenterPoint;
                    position = monster.transform.position;
                }
                base.actorMove.MoveToTarget(position);
                base.ChangeFightState(BattleState.MovingToMonsterPoint);
            }
            else
            {
                base.ChangeFightState(BattleState.Patrol);
                base.idleTime = 0f;
                base.SetRangeMove();
            }
        }

        private void MoveToCave()
        {
            base.ChangeFightState(BattleState.CaveTaskMoving);
            // The cave position comes from the positionId of the current cave battle in
            // UICaveBattleDatMgr.
            Vector3 cfg = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.GetCfg(PureSingleton<UICaveBattleDatMgr>.instance.caveBattleVo.positionId).position;
            base.actorMove.MoveToTarget(HBattleActorUtil.TransformPoint(cfg));
        }

        private void MovingToCave()
        {
            // On arrival the world actor is replaced: a cave mission card is created from the card
            // data and this object is destroyed.
            if (base.IsNearTargetPoint())
            {
                MessageCenter.PostMessage(EMessage.Battle_Remove_Actor, new object[] { this });
                MessageCenter.PostMessage(EMessage.CaveMission_CreateCard, new object[] { PureSingleton<UICardDataMgr>.instance.GetCardOnly(base.actorInfo.CardID) });
                Object.Destroy(base.gameObject);
            }
        }

        private void BackHome()
        {
            // Home is the map position for actorInfo.EnemyPos, converted to world space.
            Vector3 position = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.GetPosition(base.actorInfo.EnemyPos);
            position = HBattleActorUtil.TransformPoint(position);
            base.actorMove.MoveToTarget(position);
            base.ChangeFightState(BattleState.BackHome);
        }

        private void MoveToTarget()
        {
            // Reaching the target starts the fight and picks a fresh patrol centre for later.
            if (base.CheckIsNear())
            {
                base.actorMove.StopMove();
                base.ChangeFightState(BattleState.Fighting);
                base.CenterPoint = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.GetParrol();
            }
            else if (base.actorMove.IsMoveToTarget())
            {
                this.SetTarget();
                if (Target != null)
                {
                    base.actorMove.MoveToTarget(Target.transform.position);
                }
                else
                {
                    base.ChangeFightState(BattleState.None);
                }
            }
        }

        public override void Damage(HBattleActor form, int damageNum)
        {
            // Defense is subtracted and at least 1 is dealt: an attack of 10 against defense 15
            // still costs 1 HP.
            int num = damageNum - base.actorInfo.Defense;
            if (num <= 0)
            {
                num = 1;
            }
            base.ReduceHP(num, false);
        }

        public override void SkillDamage(HBattleActor form, int damageNum)
        {
            // Skill damage ignores defense, is scaled by 1 - SkillDefPercent and then truncated:
            // 200 with 0.25 gives 150.
            double num = 1d - base.actorInfo.SkillDefPercent;
            base.ReduceHP((int) (num * damageNum), true);
        }

        protected override void Dead()
        {
            if (this != null)
            {
                MessageCenter.PostMessage(EMessage.Battle_Remove_Actor, new object[] { this });
                // Only NONE and monster task cards report their death with BattleRequest.CardDie,
                // which BattleReception answers in its CARD_DEAD branch.
                if ((base.actorInfo.BattleType == GameType.BattleType.NONE) || (base.actorInfo.BattleType == GameType.BattleType.MonsterTaskBattle))
                {
                    BattleRequest.CardDie(base.actorInfo.CardID);
                }
                base.actorInfo.isDeath = true;
                Object.Destroy(base.gameObject);
            }
        }

        public void PKOnBeAttack(HBattleActor from)
        {
            // Only an actor without a target is drawn in, which ends the mutual call: A.PKToBattle
            // calls B.PKOnBeAttack(A), B adopts A and calls A.PKOnBeAttack(B), and A already has a
            // target.
            if (Target == null)
            {
                Target = from;
                this.PKToBattle();
            }
        }

        private void PKToBattle()
        {
            ((PlayerAI) Target).PKOnBeAttack(this);
            // A ToBattle request goes out for every opponent in range, not just for Target.
            for (int i = 0; i < base.TargetList.Count; i++)
            {
                PKBattleRequest.ToBattle(base.actorInfo.GroupID, base.actorInfo.BattleID, base.TargetList[i].actorInfo.BattleID);
            }
            base.actorAnimator.Move(false);
            base.actorMove.StopMove();
            base.ChangeFightState(BattleState.Fighting);
        }

        private void OnDestroy()
        {
            // Removes the PKOnFight handler added in Awake.
            MessageCenter.RemoveMessage<BattleReportVo>(EMessage.PKOnFight, new Handler<BattleReportVo>(this.OnPlayReport));
        }
    }
}
