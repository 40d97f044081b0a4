/*
 * Network data shapes for the first top-up and random activity features. The status enum numbers
 * the states 0 for not charged, 1 for charged and 2 for reward taken. RandomActivityInfoSvo posts
 * Get_DisActRam_Data whenever RandomActivityOpen is set, which is the same message posted when a
 * whole record is stored.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFirstTopupNetVo
{
  /// <summary>
  /// 首冲状态
  /// </summary>
    public enum FirstChangeState
    {
        /// <summary>
        /// 未首冲
        /// </summary>
        Not_FirstChange = 0,
        /// <summary>
        /// 已经首冲
        /// </summary>
        Already_FirstChange=1,
        /// <summary>
        /// 已经领取
        /// </summary>
        Already_Get=2,
    }
    /// <summary>
    /// 领取礼包请求结果
    /// </summary>
    public class GetGiftCVo
    {
        public List<int> giftIds = new List<int>();
    }
    /// <summary>
    /// 英雄首冲状态（暂时弃用）请求结果
    /// </summary>
    public class FirstChargeStatusSVo
    {
        public FirstChangeState status;
    }
    
    /// <summary>
    /// 首冲活动信息请求结果
    /// </summary>
    public class RandomActivityInfoSvo
    {
        public int currRandomActivityId;//编号
        public long remainingTime;       //结束时间
        public bool isGetReward;        //是否领取有奖励（玩家已经继续领奖）
        /// <summary>
        /// Writing this field directly posts no message; only the RandomActivityOpen setter does.
        /// </summary>
        public bool randomActivityOpen;
        public bool RandomActivityOpen
        {
            set 
            {
                randomActivityOpen = value;
                MessageCenter.PostMessage(EMessage.Get_DisActRam_Data);
            }
            get 
            {
                return randomActivityOpen;
            }
        }
    }
}
