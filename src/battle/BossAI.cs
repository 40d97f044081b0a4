/*
 * Runs a world boss from a list of tracked players of its battle type. Once the nearest player
 * comes within FightRange, the boss sends an attack request for every tracked player and switches
 * to Fighting. In Fighting it takes the first tracked player when its target is gone, and it
 * returns to None when no player is tracked. Hits reduce HP locally, and on death the boss posts
 * Battle_Remove_Actor and destroys itself.
 */
using System;
using System.Collections.Generic;
using static GameType;
using UnityEngine;
namespace battle
{
    public class BossAI : HBattleActor
    {
        void Awake()
        {
            tag = "MonsterAI";
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.transform.tag.CompareTo("PlayerAI") == 0)
            {
                PlayerAI player = other.gameObject.GetComponent<PlayerAI>();
                if (player != null && player.actorInfo.BattleType == actorInfo.BattleType)
                    TargetList.Add(player);
            }
        }

        void OnTriggerExit(Collider other)
        {
            if (other.transform.tag.CompareTo("PlayerAI") == 0)
            {
                PlayerAI player = other.gameObject.GetComponent<PlayerAI>();
                // Removal here is by reference, while MonsterAI removes by BattleID.
                if (player != null && player.actorInfo.BattleType == actorInfo.BattleType)
                    TargetList.Remove(player);
            }
        }
        protected override void Init()
        {
            transform.localScale = Vector3.one * actorInfo.Scale;
        }
        public override void MyUpdate()
        {
            if (CurrentState == BattleState.None)
            {
                // A boss that already holds a target while in None waits without sending more
                // requests.
                if (Target != null)
                {
                    return;
                }
                else if (TargetList.Count > 0)
                {
                    HBattleActor actor = GetNearTarget();
                    float dist = Vector3.Distance(actor.transform.position, transform.position);
                    if (dist <= actorInfo.FightRange)
                    {
                        Target = actor;
                        //发送伤害
                        for (int i = 0; i < TargetList.Count; i++)
                        {
                            // Only the nearest player decides whether requests go out, but each
                            // tracked player gets its own request, including players beyond
                            // FightRange.
                            UIWorldBossRequest.Atack(actorInfo.GroupID, actorInfo.BattleID, TargetList[i].actorInfo.BattleID);
                        }
                        ChangeFightState(BattleState.Fighting);
                    }
                }
            }
            else if (CurrentState == BattleState.Fighting)
            {
                if (Target == null)
                {
                    if (TargetList.Count > 0)
                    {
                        Target = TargetList[0];
                    }
                }
                if (Target == null)
                {
                    ChangeFightState(BattleState.None);
                }
            }

        }
        public override void Damage(HBattleActor form, int damageNum)
        {
            // Same rule as MonsterAI: defense is subtracted, with at least 1 HP lost per normal
            // hit.
            int reduceNum = damageNum - actorInfo.Defense;
            if (reduceNum <= 0) reduceNum = 1;
            ReduceHP(reduceNum, false);
        }

        public override void SkillDamage(HBattleActor form, int damageNum)
        {
            ReduceHP(damageNum, true);
        }


        protected override void Dead()
        {

            MessageCenter.PostMessage(EMessage.Battle_Remove_Actor, this);
            GameObject.DestroyImmediate(this.gameObject);
        }
    }

}
