/*
 * Handles PvP replies and pushes by command id, deserialising each JSON body into its matching Vo.
 * A failed result shows a tip through NetResultCode and stops there. Successful matches go to
 * PKBattleDataMgr, and record lists and added records update its recordsData. Battle pushes are
 * rebroadcast as messages, and the result screen opens after a delay.
 */
using UIFramework;
namespace battle
{
	public class PKBattleReception :NetBaseReception<PKBattleReception>,INetReception
	{
		public PKBattleReception ()
		{
		}

		public void ProcessNetMessage (int mCmd, string json, string clientJson)
		{
			PkBattleCmd cmd = (PkBattleCmd)mCmd;
			// The waiting overlay shown by the request methods is hidden for command ids below
			// 10000, except while the initial data request is running or fetching.
			if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000) {
				UIWaiting.Hide ();
			}
			switch (cmd) {
			//发起复仇
			case PkBattleCmd.TO_REVENGE:
				PKBattleNetVo.RevengeSVo revengeSVo = Util.ToObject<PKBattleNetVo.RevengeSVo> (json);
				if (revengeSVo.result != EResultCode.success) {
					NetResultCode.TipResult (revengeSVo.result); 
					return;
				}
				// A successful revenge reply triggers nothing further in this handler.
				break;
			//重新搜寻玩家
			case PkBattleCmd.TO_REPEAT_MATCH:
				PKBattleNetVo.RepeatMatchPlayerSVo repeatMatchPlayerSVo = Util.ToObject<PKBattleNetVo.RepeatMatchPlayerSVo> (json);
				if (repeatMatchPlayerSVo.result != EResultCode.success) {
					NetResultCode.TipResult (repeatMatchPlayerSVo.result); 
					return;
				}
				PureSingleton<PKBattleDataMgr>.instance.OnMatchedPlayer(repeatMatchPlayerSVo.matchedPlayerVo);
				break;
			//返回匹配玩家
			case PkBattleCmd.MATCH_PLAYER:
				PKBattleNetVo.MatchPlayerSVo  matchPlayerSVo= Util.ToObject<PKBattleNetVo.MatchPlayerSVo>(json);
				if (matchPlayerSVo.result != EResultCode.success) {
					NetResultCode.TipResult (matchPlayerSVo.result); 
					return;
				}
				PureSingleton<PKBattleDataMgr>.instance.OnMatchedPlayer(matchPlayerSVo.matchedPlayerVo);
				//远征搜寻敌人消耗记录
				TDGAUtil.OnRecordTalkingData(WorldRule.pvp_find_enemy_cost,"挑战搜索敌人",MoneyType.Gold);
				break;
			//返回战斗记录
			case PkBattleCmd.GET_BATTLE_RECORDS:
				PKBattleNetVo.GetPkRecordsSVo getPkRecordsSVo = Util.ToObject<PKBattleNetVo.GetPkRecordsSVo> (json);
				PureSingleton<PKBattleDataMgr>.instance.GetRecords (getPkRecordsSVo);
				// Also notifies GameInitRequest that this reply has arrived.
				GameInitRequest.ReceptionData ();
				break;
			//开始战斗
			case PkBattleCmd.BATTLE:
				CommonResult commonResult =Util.ToObject<CommonResult>(json);
                if (commonResult.result != EResultCode.success) {
					NetResultCode.TipResult (commonResult.result); 
                    return;
                }
                break;
            //战斗请求返回
            case PkBattleCmd.TO_BATTLE:
                CommonResult toBattleResult = Util.ToObject<CommonResult>(json);
                if (toBattleResult.result != EResultCode.success) {
                    NetResultCode.TipResult (toBattleResult.result); 
                   return;
                }
                break;
            //推送战斗
            case PkBattleCmd.PUSH_BATTLE:
                BattleReportVo report = Util.ToObject<BattleReportVo>(json);
                // The report is broadcast as PKOnFight first, and the log reads defense[0] only
                // when that list is non-empty.
                MessageCenter.PostMessage(EMessage.PKOnFight, report);
				if(report.defense.Count>0){
					OutLog.Log("--------formGroup ="+report.groupId+",FormAtkID="+report.attackId+",TOAtkCount="+report.defense.Count+",ToAtkID="+report.defense[0].defenseId);					
				}
                break;
            //推送战斗结果
            case PkBattleCmd.PUSH_BATTLE_RESULT:
                PKBattleNetVo.PushBattleResult battleResultSVo = Util.ToObject<PKBattleNetVo.PushBattleResult>(json);
				// The result view opens 3000 ms later, while the analytics record is sent
				// immediately.
				TimerBaseManager<TimerManager>.instance.DoOnce(3000,()=>{
					//打开战斗结果
					MessageCenter.PostMessage(EMessage.Open_View, EPanelID.WinOrLost, battleResultSVo); 
				},false);

				TDGAUtil.OnRecordTalkingData(battleResultSVo);
				//战斗胜负
				break;
            //推送 初始化战斗
            case PkBattleCmd.PUSH_INIT_BATTLE:
                PKBattleNetVo.PushInitPkSVo initPkSVo = Util.ToObject<PKBattleNetVo.PushInitPkSVo>(json);
                PureSingleton<PKBattleDataMgr>.instance.SetInitData(initPkSVo);
                break;
            //增加记录推送
            case PkBattleCmd.PUSH_ADD_RECORD:
                PKBattleNetVo.PushAddRecordsSVo addRecordSvo = Util.ToObject<PKBattleNetVo.PushAddRecordsSVo>(json);
				// Records are keyed by time: a push whose time already exists replaces that entry,
				// a new time is appended, and nothing is stored while recordsData is still null.
				// PKLogic_Refresh is posted in all three cases.
				if(PureSingleton<PKBattleDataMgr>.instance.recordsData==null){
					// The list is not loaded yet; the records reply carries the full list.
				}else if(PureSingleton<PKBattleDataMgr>.instance.recordsData.records.Find(item=>item.time==addRecordSvo.pkRecordVo.time) ==null){
					PureSingleton<PKBattleDataMgr>.instance.recordsData.records.Add(addRecordSvo.pkRecordVo);
				}else{
					int indexOfRecord=PureSingleton<PKBattleDataMgr>.instance.recordsData.records.FindIndex(item=>item.time==addRecordSvo.pkRecordVo.time);
					PureSingleton<PKBattleDataMgr>.instance.recordsData.records[indexOfRecord]=addRecordSvo.pkRecordVo;
				}
              
                MessageCenter.PostMessage(EMessage.PKLogic_Refresh);
                break;
			}
		}
	}
}
