/*
 * Holds the state of one country battle: the init push from the server, the distinct wave numbers
 * on each side, and the last scene click point. SetCountryBattleData fills this from the push,
 * then resets the target point and the map position. FinishedBattle resets the same two values and
 * also drops the push and the wave lists. The wave lists are cleared only in FinishedBattle, so a
 * second init without a finish adds to the waves already held.
 */
using UnityEngine;
using System.Collections.Generic;

using UIFramework;
using static GameType;

namespace battle
{
    public class CountryBattleDataMgr : PureSingleton<CountryBattleDataMgr>
    {
        internal Vector3 targetPoint;

        public int AttackCountry;

        public int AttackCityId;

        public CountryBattleNetVo.PushInitSVo pushInit;

        internal List<int> allEnemy = new List<int>();

        internal List<int> allOur = new List<int>();

        public CountryBattleDataMgr()
        {
            // Every scene click overwrites the target point, whether or not a battle is running.
            MessageCenter.AddMessage<Vector3>(EMessage.City_OnSceneClick, SetTargetPoint);
        }

        private void SetTargetPoint(Vector3 target)
        {
            targetPoint = target;
        }

        public void SetCountryBattleData(CountryBattleNetVo.PushInitSVo pushInit)
        {
            this.pushInit = pushInit;

            //每个Wave都包含很多个单位，做个列表保存起来表示攻防方阵到达的轮数
            //需要自己快速把他转换成自己真正需要的数据结构
            for (int i = 0; i < pushInit.enemy.Count; i++)
            {
                // Duplicates are skipped with a linear Contains scan; for example, enemy waves 1,
                // 1, 2 give allEnemy [1, 2].
                if (!allEnemy.Contains(pushInit.enemy[i].wave))
                {
                    allEnemy.Add(pushInit.enemy[i].wave);
                }
            }

            for (int i = 0; i < pushInit.ourarmy.Count; i++)
            {
                if (!allOur.Contains(pushInit.ourarmy[i].wave))
                {
                    allOur.Add(pushInit.ourarmy[i].wave);
                }
            }
            
            //这里我们的宫殿等级判断采用的是已建成的，但是UIMainCityUtil中采用的编辑等级，此时已经编辑了宫殿等级
            PureSingleton<UIMainCityUtil>.instance.EnterCountryCity();

            //国战开始重置战斗状态
            InitFightState();
        }

        private void InitFightState()
        {
            targetPoint = Vector3.zero;

            // Resetting CurrentMyPos to 0 here and in FinishedBattle puts the shared map position
            // back to the same start on both entry and exit.
            BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.CurrentMyPos = 0;
        }

        /// <summary>
        ///  每次战斗结束调用,重置战斗状态
        /// </summary>
        internal void FinishedBattle()
        {
            targetPoint = Vector3.zero;

            BaseCfgHelper<MapPosCfgHelper, MapPosCfg>.instance.CurrentMyPos = 0;

            pushInit = null;

            allEnemy.Clear();
            allOur.Clear();
        }
    }
}
