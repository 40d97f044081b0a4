/*
 * Plain data classes for the mercenary-hire messages. The list fields start as empty lists rather
 * than null, and BattleMercenarySVo and GetMercenaryRewardSVo extend CommonResult.
 */
using System.Collections.Generic;

public class UIHireCorpsNetVo
{
    public class AutoContinuationCVo
    {
        public int type;
    }

    public class BattleMercenaryCVo
    {
        public int timeId;
        public bool isRenew;
        public List<long> mercenaryList = new List<long>();
    }

    public class BattleMercenarySVo : CommonResult
    {
        public long endTime;
    }

    public class GetMercenaryInfoSVo
    {
        public long endTime;
        public int timeId;
        public bool isRenew;
        public int fighting;
        public List<long> cardList = new List<long>();
    }

    public class GetMercenaryRewardSVo : CommonResult
    {
        public long nextFinishTime;
        public RewardResultVo reward;
        public int time;
        public bool isRenew;
    }
}
