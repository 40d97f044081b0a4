/*
 * Keeps the data of a player-versus-player battle: the matched opponent, the start push, the fight
 * records and a ground point the player clicked. The constructor subscribes to scene clicks for
 * the life of the singleton. PlayerAI reads targetPoint, where Vector3.zero means that no point
 * was chosen.
 */
namespace battle
{
    using UIFramework;
    using UnityEngine;

    public class PKBattleDataMgr : PureSingleton<PKBattleDataMgr>
    {
        internal PKBattleNetVo.MatchedPlayerVo matchedData;
        internal PKBattleNetVo.PushInitPkSVo initData;
        internal Vector3 targetPoint = Vector3.zero;
        internal PKBattleNetVo.GetPkRecordsSVo recordsData;

        public PKBattleDataMgr()
        {
            MessageCenter.AddMessage<Vector3>(EMessage.City_OnSceneClick, new Handler<Vector3>(this.SetTargetPoint));
        }

        internal void OnMatchedPlayer(PKBattleNetVo.MatchedPlayerVo matchedPlayer)
        {
            this.matchedData = matchedPlayer;
            MessageCenter.PostMessage(EMessage.PVP_OnMatchPlayer_Success, new object[0]);
        }

        internal void SetInitData(PKBattleNetVo.PushInitPkSVo initPK)
        {
            this.initData = initPK;
            // matchedData is replaced from the push before EnterOtherCity runs, because that
            // method reads its mapId.
            this.matchedData = initPK.matchedPlayerVo;
            this.EnterOtherCity();
            this.InitFightState();
        }

        private void InitFightState()
        {
            // Cleared at each battle start, so PlayerAI does not use a point clicked before the
            // battle.
            this.targetPoint = Vector3.zero;
        }

        private void EnterOtherCity()
        {
            MessageCenter.PostMessage(EMessage.Leave_My_City, new object[0]);
            PureSingleton<UIMainCityUtil>.instance.SwitchCity(this.matchedData.mapId, true);
            // All panels are destroyed before the three battle panels are opened.
            UIManager.Instance.DestoryAllPanel(true);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BattleActor, new object[0]);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BattkeActorDamage, new object[0]);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Fight, new object[0]);
        }

        internal void SetTargetPoint(Vector3 target)
        {
            this.targetPoint = target;
        }

        internal void GetRecords(PKBattleNetVo.GetPkRecordsSVo vo)
        {
            this.recordsData = vo;
        }
    }
}
