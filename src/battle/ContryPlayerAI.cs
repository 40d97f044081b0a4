/*
 * Drives one of our cards in a country battle through a per-frame state machine in MyUpdate. None
 * picks where to go, MovingToMonsterPoint walks there, and MovingToTarget or Waiting close in on
 * an enemy. Fighting leaves the hits to the server. The hate trigger fills TargetList through
 * OnTriggerEnter and OnTriggerExit, and SetTarget picks from that list. Hits come back as
 * Country_OnFight messages, which are subscribed in Awake, dropped in OnDestroy and played by the
 * inherited OnPlayReport.
 */
using UnityEngine;
using static GameType;
namespace battle
{
    /// <summary>
    /// Our card in a country battle. Like a PvP card it walks to the clicked point or to the
    /// nearest enemy wave, and once an enemy is in reach it asks the server for the fight with
    /// SelectHate; the hits come back as Country_OnFight reports.
    /// </summary>
    public class ContryPlayerAI : HBattleActor
    {
        void Awake()
        {
            tag = "PlayerAI";
            MessageCenter.AddMessage<BattleReportVo>(EMessage.Country_OnFight, OnPlayReport);
        }

        void OnDestroy()
        {
            MessageCenter.RemoveMessage<BattleReportVo>(EMessage.Country_OnFight, OnPlayReport);
        }

        void OnTriggerEnter(Collider other)
        {
            CountryEnemyAI enemy = other.gameObject.GetComponent<CountryEnemyAI>();
            // Only enemies of the same battle type are added, so units of any other battle are
            // ignored.
            if (enemy != null && enemy.actorInfo.BattleType == actorInfo.BattleType)
                TargetList.Add(enemy);
        }

        void OnTriggerExit(Collider other)
        {
            CountryEnemyAI enemy = other.gameObject.GetComponent<CountryEnemyAI>();
            if (enemy != null)
                TargetList.Remove(enemy);
        }

        protected override void Init()
        {
            transform.localScale = Vector3.one * actorInfo.Scale;
        }

        public override void MyUpdate()
        {
            // The `this == null` check stops a destroyed component from acting when it is still
            // called.
            if (this == null || actorInfo.HP <= 0)
                return;
            // A dead target is cleared so that the states below can pick the next one.
            if (Target != null && Target.actorInfo.HP <= 0)
                Target = null;
            switch (CurrentState)
            {
                case BattleState.None:
                    // A clicked point outranks seeking an enemy, and Vector3.zero stands for no
                    // click.
                    if (PureSingleton<CountryBattleDataMgr>.instance.targetPoint != Vector3.zero)
                    {
                        actorMove.MoveToTarget(PureSingleton<CountryBattleDataMgr>.instance.targetPoint);
                        ChangeFightState(BattleState.MovingToMonsterPoint);
                    }
                    else
                    {
                        // With no click, the card goes for its current target or else the
                        // manager's country enemy; with neither, it stays in None.
                        HBattleActor enemy = Target != null ? Target : PureSingleton<HBattleActorMgr>.instance.GetCountryEnemy(actorInfo.IsOur);
                        if (enemy != null)
                        {
                            actorMove.MoveToTarget(enemy.transform.position);
                            ChangeFightState(BattleState.MovingToMonsterPoint);
                        }
                    }
                    break;
                case BattleState.MovingToMonsterPoint:
                    if (IsNearTargetPoint())
                    {
                        actorMove.StopMove();
                        // Waiting, unlike MovingToTarget, is never dropped back to None when no
                        // enemy is in range, so the card holds the point it reached.
                        ChangeFightState(BattleState.Waiting);
                    }
                    else if (Target == null && TargetList.Count > 0)
                    {
                        SetTarget();
                        actorMove.MoveToTarget(Target.transform.position);
                        ChangeFightState(BattleState.MovingToTarget);
                    }
                    break;
                case BattleState.MovingToTarget:
                case BattleState.Waiting:
                    if (Target == null && TargetList.Count > 0)
                        SetTarget();
                    if (Target != null)
                    {
                        // The chase follows the target's position each frame and starts the fight
                        // once it is within FightRange.
                        actorMove.MoveToTarget(Target.transform.position);
                        if (CheckIsNear())
                            ToBattle();
                    }
                    else if (CurrentState != BattleState.Waiting)
                    {
                        ChangeFightState(BattleState.None);
                    }
                    break;
                case BattleState.Fighting:
                    if (Target == null && TargetList.Count > 0)
                    {
                        // When the fought target dies, the next enemy in range gets a new
                        // SelectHate; with none left, the card goes back to None.
                        SetTarget();
                        CountryBattleRequest.SelectHate(actorInfo.GroupID, actorInfo.BattleID, Target.actorInfo.BattleID);
                    }
                    if (Target == null)
                        ChangeFightState(BattleState.None);
                    break;
                default:
                    ChangeFightState(BattleState.None);
                    break;
            }
        }

        private void ToBattle()
        {
            CountryBattleRequest.SelectHate(actorInfo.GroupID, actorInfo.BattleID, Target.actorInfo.BattleID);
            actorMove.StopMove();
            transform.LookAt(Target.transform);
            ChangeFightState(BattleState.Fighting);
        }
    }
}
