/*
 * Runs a regular monster as a state machine that MyUpdate ticks. The trigger callbacks fill the
 * inherited TargetList with PlayerAI actors of the same battle type. In the None state the monster
 * picks a target from that list and starts moving. MoveToTarget switches to Fighting once the
 * monster is near, and HookFight spends each cooldown cycle on either a plain attack or a skill.
 * Field monsters (BattleType NONE) also run a buff tick before the state dispatch, and death or
 * task completion posts Battle_Remove_Actor before the object is destroyed.
 */
using System;
using UnityEngine;
using battle;
using static GameType;
[RequireComponent(typeof(UnityEngine.AI.NavMeshAgent))]
[RequireComponent(typeof(SphereCollider))]
public class MonsterAI :HBattleActor
{
    void Awake()
    {
        this.tag = "MonsterAI";
    }

    internal bool isWaittingCreate = true;

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag.CompareTo("PlayerAI") == 0)
        {
            HBattleActor actor = other.gameObject.GetComponent<PlayerAI>();
            // Only players in the same battle type are tracked, and a player whose fight state is
            // BackHome is not added.
            if (actor != null && actor.actorInfo.BattleType == actorInfo.BattleType && actor.GetFightState() != BattleState.BackHome)
                TargetList.Add(actor);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.tag.CompareTo("PlayerAI") == 0)
        {
            HBattleActor actor = other.gameObject.GetComponent<PlayerAI>();
            // Removal matches by BattleID, not by reference, so every entry carrying that id
            // leaves the list at once.
            if (actor != null && actor.actorInfo.BattleType == actorInfo.BattleType)
                TargetList.RemoveAll((a) => a.actorInfo.BattleID == actor.actorInfo.BattleID);
        }
    }
    protected override void Init()
    {

        // Task-battle monsters skip range moving and start straight in TaskFight. All other
        // monsters begin with SetRangeMove around CenterPoint, which comes from the map position
        // config for EnemyPos.
        CenterPoint = BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.GetCfg(actorInfo.EnemyPos).position;
        transform.localScale = Vector3.one * actorInfo.Scale;
        if (actorInfo.BattleType == GameType.BattleType.MonsterTaskBattle)
        {
            CurrentState = BattleState.TaskFight;
        }
        else
        {
            SetRangeMove();
        }
    }

    public override void MyUpdate()
    {
        // Unity's overloaded null test is true for a destroyed component, so a monster destroyed
        // earlier or with no HP left does nothing.
        if (this == null || gameObject == null || actorInfo.HP <= 0) return;
        // The do/while(false) runs once so that break can skip the buff tick, which applies only
        // to field monsters holding a current buff.
        do
        {
            if (actorInfo.BattleType != GameType.BattleType.NONE)
                break;
            
            if (actorInfo.CurrentBuff == null)
                break;

            // The buff ticks once 1000 units of serviceTime have passed since its last tick, and
            // it is removed when expiredTime drops below zero. Example: with expiredTime 2, the
            // ticks leave 1 and 0 and execute the buff, and the third tick leaves -1 and removes
            // it.
            if (TimerManager.serviceTime - actorInfo.CurrentBuff.lastExcuteTime >= 1000)
            {
                actorInfo.CurrentBuff.expiredTime--;
                actorInfo.CurrentBuff.lastExcuteTime = TimerManager.serviceTime;
                if (actorInfo.CurrentBuff.expiredTime < 0)
                {
                    RemoveBuff();
                }
                else
                {
                    ExcuteBuffState();
                }
            }
            // A buff step can leave the monster Dead, and returning here keeps the state dispatch
            // from running on it.
            if (CurrentState == BattleState.Dead)
                return;
        } while (false);
        if (CurrentState == BattleState.Fighting)
        {
            HookFight();
        }
        else if (CurrentState == BattleState.MovingToTarget)
        {
            MoveToTarget();
        }
        else if (CurrentState == BattleState.TaskFight)
        {
            MonsterTaskFight();
        }
        else if (CurrentState == BattleState.TaskFinished)
        {
            MonsterTaskFinished();
        }
        else if (CurrentState == BattleState.None)
        {
            if (actorInfo.BattleType == GameType.BattleType.MonsterTaskBattle)
            {
                CurrentState = BattleState.TaskFight;
                return;
            }
            if (TargetList.Count > 0)
            {
                SetTarget();
                actorMove.MoveToTarget(Target.transform.position);
                CurrentState = BattleState.MovingToTarget;
            }
            else
            {
                SetPatrol();
            }
        }
    }


    private void MoveToTarget()
    {
        // When near, the monster stops, faces the target and fights from the next tick. While
        // still far, a true IsMoveToTarget re-runs SetTarget and heads for the new target, and if
        // there is no target the monster returns to None.
        if (CheckIsNear())
        {
            actorMove.StopMove();
            CurrentState = BattleState.Fighting;
            transform.LookAt(Target.transform);
        }
        else
        {
            if (actorMove.IsMoveToTarget())
            {
                SetTarget();
                if (Target == null)
                {
                    CurrentState = BattleState.None;
                    return;
                }
                actorMove.MoveToTarget(Target.transform.position);
            }
        }
    }

    private void HookFight()
    {
        if (isUsingSkill)
        {
            return;
        }
        // coolDown adds up frame time and is reset before the target checks, so a cycle with a
        // missing or dead target is spent, not retried. Example: with CoolDown 1.5 at 60 fps, an
        // action is tried about every 90 frames.
        coolDown += Time.deltaTime;
        if (coolDown >= actorInfo.CoolDown)
        {
            coolDown = 0;
            if (Target == null || Target.actorInfo.HP <= 0) return;
            if(this.gameObject == null || actorInfo == null || actorInfo.isDeath) return;
            // Mode 0 is a plain attack that passes the raw Attack value to the target. Any other
            // mode goes to HSkillUtil.UseSkill together with TargetList and SkillCooling.
            int attackMode = GetAttackMode();
            if (attackMode == 0)
            {
                if (IsCantAttack()) return;
                // If the movement component still reports moving toward a target when the attack
                // is due, the monster drops its target and goes back to range moving.
                if (Target == null || actorMove.IsMoveToTarget())
                {
                    Target = null;
                    CurrentState = BattleState.None;
                    SetRangeMove();
                    return;
                }
                transform.LookAt(Target.transform);
                Attack();
                Target.Damage(this, actorInfo.Attack);
            }
            else
            {
                if (IsCantSkill())
                {
                    return;
                }
                HSkillUtil.UseSkill(this, Target, attackMode, TargetList, actorInfo.SkillCooling);
            }
        }
    }



    private void MonsterTaskFinished()
    {
        MessageCenter.PostMessage(EMessage.Battle_Remove_Actor, this);
        GameObject.DestroyImmediate(this.gameObject);
    }



    public override void Damage(HBattleActor actor, int damageNum)
    {
        // Defense is subtracted with a floor of 1, so every normal hit costs at least one HP.
        // Example: 50 against 20 defense removes 30, and 30 against 45 removes 1.
        int reduceNum = damageNum - actorInfo.Defense;
        if (reduceNum <= 0) reduceNum = 1;
        ReduceHP(reduceNum, false);
    }

    public override void SkillDamage(HBattleActor actor, int damageNum)
    {
        ReduceHP(damageNum, true);
    }


    protected override void Dead()
    {
        MessageCenter.PostMessage(EMessage.Battle_Remove_Actor, this);
        if (actorInfo.BattleType == GameType.BattleType.NONE)
        {
            // Only field monsters report the kill and store their local position in
            // HBattleActorUtil.lastPoint, where CreateBox later places a chest under the same
            // StartPoint parent.
            BattleRequest.KillMonster(actorInfo.GroupID, actorInfo.CardID);
            // If the object was destroyed during the kill request, its transform is not read.
            if (this == null)
            {
                return;
            }
            HBattleActorUtil.lastPoint = transform.localPosition;

        }
        GameObject.DestroyImmediate(this.gameObject);
    }
}
