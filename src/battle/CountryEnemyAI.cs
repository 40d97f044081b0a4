using UnityEngine;
using static GameType;
namespace battle
{
    /// <summary>
    /// An enemy unit in a country battle. It holds its wave's spot until one of our cards comes
    /// within its hate range, then goes for the nearest and asks the server for the fight; the hits
    /// come back as Country_OnFight reports.
    /// </summary>
    public class CountryEnemyAI : HBattleActor
    {
        void Awake()
        {
            tag = "MonsterAI";
            MessageCenter.AddMessage<BattleReportVo>(EMessage.Country_OnFight, OnPlayReport);
        }

        void OnDestroy()
        {
            MessageCenter.RemoveMessage<BattleReportVo>(EMessage.Country_OnFight, OnPlayReport);
        }

        void OnTriggerEnter(Collider other)
        {
            ContryPlayerAI player = other.gameObject.GetComponent<ContryPlayerAI>();
            if (player != null && player.actorInfo.BattleType == actorInfo.BattleType)
                TargetList.Add(player);
        }

        void OnTriggerExit(Collider other)
        {
            ContryPlayerAI player = other.gameObject.GetComponent<ContryPlayerAI>();
            if (player != null)
                TargetList.Remove(player);
        }

        protected override void Init()
        {
            transform.localScale = Vector3.one * actorInfo.Scale;
        }

        public override void MyUpdate()
        {
            if (this == null || actorInfo.HP <= 0)
                return;
            if (Target != null && Target.actorInfo.HP <= 0)
                Target = null;
            if (CurrentState == BattleState.Fighting)
            {
                // The fight goes on while the target lives; then the next one in range is taken.
                if (Target == null && TargetList.Count > 0)
                {
                    SetTarget();
                    CountryBattleRequest.SelectHate(actorInfo.GroupID, actorInfo.BattleID, Target.actorInfo.BattleID);
                }
                if (Target == null)
                    ChangeFightState(BattleState.None);
                return;
            }
            if (Target == null)
            {
                if (TargetList.Count == 0)
                    return;
                SetTarget();
            }
            if (CheckIsNear())
            {
                CountryBattleRequest.SelectHate(actorInfo.GroupID, actorInfo.BattleID, Target.actorInfo.BattleID);
                actorMove.StopMove();
                transform.LookAt(Target.transform);
                ChangeFightState(BattleState.Fighting);
            }
            else
            {
                actorMove.MoveToTarget(Target.transform.position);
                ChangeFightState(BattleState.MovingToTarget);
            }
        }
    }
}
