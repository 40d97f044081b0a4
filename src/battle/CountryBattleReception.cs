/*
 * Dispatches country battle server messages by command id and deserializes the JSON payload for
 * each. Replies to requests are checked for a success code, and failures are shown as tips. Pushes
 * are forwarded on: a fight report is broadcast, the battle result opens a view after a delay and
 * ends the stored battle, and the init push loads the battle data manager. Commands without a case
 * are ignored.
 */
using UnityEngine;
using UIFramework;

namespace battle
{
    public class CountryBattleReception : NetBaseReception<CountryBattleReception>, INetReception
    {
        #region INetReception Members

        public void  ProcessNetMessage(int mCmd, string json, string clientJson)
        {
            UICountryBattleCmd cmd = (UICountryBattleCmd)mCmd;
            switch (cmd)
            {
                //点击对方城池攻击返回
                case UICountryBattleCmd.BATTLE:
                    {
                        CommonResult result = Util.ToObject<CommonResult>(json);
                        // The early return still hides the waiting screen first, so the error tip
                        // is not left behind it.
                        if (result.result != EResultCode.success)
                        {
                            UIWaiting.Hide();
                            NetResultCode.TipResult(result.result);
                            return;
                        }

                        // The waiting screen shown by Attack is hidden on both OK and failure.
                        UIWaiting.Hide();
                    }
                    break;

                case UICountryBattleCmd.TO_BATTLE:
                    
                    {
                        CommonResult result = Util.ToObject<CommonResult>(json);
                        if (result.result != EResultCode.success)
                        {
                            NetResultCode.TipResult(result.result);
                            return;
                        }
                    }
                    break;
                case UICountryBattleCmd.PUSH_BATTLE:
                    {
                        BattleReportVo backVo = Util.ToObject<BattleReportVo>(json);
                        MessageCenter.PostMessage(EMessage.Country_OnFight, backVo);
                        // The guard keeps the log from indexing defense[0] on an empty list; the
                        // report is posted whatever its size.
                        if (backVo.defense.Count > 0) 
                        {
                            OutLog.BattleLog("--------formGroup =" + backVo.groupId + ",FormAtkID=" + backVo.attackId + ",TOAtkCount=" + backVo.defense.Count + ",ToAtkID=" + backVo.defense[0].defenseId);
                        }
                    }
                    break;

                case UICountryBattleCmd.PUSH_BATTLE_RESULT:
                    {
                        CountryBattleNetVo.PushBattleResult pushResult = Util.ToObject<CountryBattleNetVo.PushBattleResult>(json);
                        // The view opens after a delay of 3000 in the timer's units, while
                        // FinishedBattle runs at once, so the stored push and wave lists are
                        // already cleared when the view appears.
                        TimerBaseManager<TimerManager>.instance.DoOnce(3000,delegate()
                        {
                            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.WinOrLost, pushResult);
                        }
                        );

                        PureSingleton<CountryBattleDataMgr>.instance.FinishedBattle();
                    }
                    break;

                case UICountryBattleCmd.PUSH_INIT_BATTLE:
                    {
                        CountryBattleNetVo.PushInitSVo svo = Util.ToObject<CountryBattleNetVo.PushInitSVo>(json);
                        // Stores the push and resets fight state; see SetCountryBattleData for how
                        // waves are collected.
                        PureSingleton<CountryBattleDataMgr>.instance.SetCountryBattleData(svo);
                    }
                    break;
            }
        }

        #endregion
    }
}
