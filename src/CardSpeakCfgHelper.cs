/** This is an automatically generated class by Luban. Please do not modify it. **/
using System.Collections.Generic;

public class CardSpeakCfgHelper : BaseCfgHelper<CardSpeakCfgHelper, CardSpeakCfg>
{

    public CardSpeakCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.CardSpeak);
    }

    internal List<CardSpeakCfg> GetCfgByType(CardSpeakType cardSpeakType)
    {
        return cfgList.FindAll(a => a.triggerType == cardSpeakType);
    }

    /// <summary>
    /// Actors whose actorInfo.isCardSource is false never speak, so the table is not searched for
    /// them.
    /// </summary>
    internal void SetSpeak(battle.HBattleActor actor, CardSpeakType cardSpeakType, params object[] args)
    {
        if (!actor.actorInfo.isCardSource)
            return;

        List<CardSpeakCfg> list = GetCfgByType(cardSpeakType);
        // Rows of the trigger type are tried in table order, each rolling its own percent through
        // RandomUtil.GetRandomByPercent; the first that passes is posted with the actor and args,
        // and the break limits each call to one message at most, or none if every roll fails.
        for(int i = 0; i < list.Count; ++i)
        {
            bool flag = RandomUtil.GetRandomByPercent(list[i].percent);
            if (flag)
            {
                MessageCenter.PostMessage(EMessage.Battle_Card_Speak, actor, list[i], args);
                break;
            }
        }
    }
}
