/*
 * Dispatches replies and pushes of the battle network module by command. Each branch parses the
 * server JSON into its result object, shows a tip and stops when the result code is not success,
 * and otherwise hands the data to the matching singleton manager or message. The CARD_DEAD branch
 * also parses the client JSON as a CardDeadCVo, the type BattleRequest.CardDie sends, to learn
 * which card died.
 */
using battle;
using UIFramework;

public class BattleReception : NetBaseReception<BattleReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        switch (((BattleCmd) mCmd))
        {
            case BattleCmd.KILL_MONSTER:
            {
                KillMonsterSVo refresh = Util.ToObject<KillMonsterSVo>(json);
                if (refresh.result != EResultCode.success)
                {
                    NetResultCode.TipResult(refresh.result);
                    break;
                }
                // The kill is broadcast before the reward check, so listeners receive it even when
                // reward is null.
                MessageCenter.PostMessage(EMessage.Hook_Kill_Monster, new object[] { refresh.reward });
                if (refresh.reward != null)
                {
                    // A loot box is spawned only when the reward holds at least one item or card;
                    // an empty reward ends here with no box.
                    if ((refresh.reward.items.Count > 0) || (refresh.reward.cards.Count > 0))
                    {
                        battle.HBattleActorUtil.CreateBox(refresh.reward);
                    }
                    break;
                }
                return;
            }
            case BattleCmd.BATTLE_CARD:
            {
                // Hidden before the result check, so the waiting indicator also clears when the
                // team change fails.
                UIWaiting.Hide();
                CommonResult cr = Util.ToObject<CommonResult>(json);
                if (cr.result != EResultCode.success)
                {
                    NetResultCode.TipResult(cr.result);
                    return;
                }
                PureSingleton<BattleTeamMgr>.instance.RefreshTeam();
                break;
            }
            case BattleCmd.CARD_DEAD:
            {
                CommonResult result = Util.ToObject<CommonResult>(json);
                if (result.result != EResultCode.success)
                {
                    NetResultCode.TipResult(result.result);
                    return;
                }
                // Without client JSON there is no card id to record, so a successful reply is
                // ignored.
                if (string.IsNullOrEmpty(clientJson))
                {
                    return;
                }
                CardDeadCVo cVo = Util.ToObject<CardDeadCVo>(clientJson);
                // The dead card's unique id is appended to the building data's card list.
                PureSingleton<UIMainCityDataMgr>.instance.buildingData.cardList.Add((long) ((int) cVo.cardOnlyId));
                break;
            }
            case BattleCmd.BRUSH_MONSTER:
            {
                BrushMonsterSVo refresh = Util.ToObject<BrushMonsterSVo>(json);
                PureSingleton<HBattleActorMgr>.instance.AddMonster(refresh);
                break;
            }
            case BattleCmd.PUSH_CARD_RESURRECTION:
            {
                PushRestFinishSVo vo4 = Util.ToObject<PushRestFinishSVo>(json);
                PureSingleton<UIHostelDatMgr>.instance.RestFinish(vo4.cardOnlyId);
                break;
            }
            case BattleCmd.PUSH_NEXT_REST_CARD:
            {
                PushCardResurrSVo vo5 = Util.ToObject<PushCardResurrSVo>(json);
                PureSingleton<UIHostelDatMgr>.instance.CardResurr(vo5);
                break;
            }
        }
    }
}
