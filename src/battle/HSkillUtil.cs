/*
 * Plays skill effects and applies skill damage, and includes a small scene harness for previewing
 * skills. Both UseSkill overloads mark the caster busy, stop its movement and play the start
 * effect at once. After skillFront seconds on TimerManager they clear the busy flag, play the
 * attack animation and hit effects, and apply damage. One overload computes damage from Mtk and
 * the skill config over a target list, and the other applies precomputed DamageVo entries.
 * SkillTest loads configs, builds two TestSkillActor instances and ticks the attacker, which calls
 * UseSkillTest on its cooldown.
 */
using System;
using System.Collections.Generic;
namespace battle
{
	public class HSkillUtil
	{
		/// <summary>
		/// Returns null when the cache has no such effect; otherwise it returns a new instance
		/// parented under parent with identity local rotation.
		/// </summary>
		public static UnityEngine.Transform PlayFx (string fxName, UnityEngine.Transform parent, UnityEngine.Vector3 localPos)
		{
			UnityEngine.GameObject fx = HBattleResCache.LoadFx (fxName);
			if (fx != null) {
				var go = UnityEngine.Object.Instantiate (fx) as UnityEngine.GameObject;
				go.transform.parent = parent;
				go.transform.localPosition = localPos;
				go.transform.localRotation = UnityEngine.Quaternion.identity;
				return go.transform;
			}
			return null;
		}

		/// <summary>
		/// Attaches the effect to the named skeleton node under tf, and does nothing when either
		/// name is empty or the node is not found.
		/// </summary>
		public void PlayFx (string fxName, string skeletonName, UnityEngine.Transform tf)
		{
			if (string.IsNullOrEmpty (fxName) || string.IsNullOrEmpty (skeletonName)) {
				return;
			}
			UnityEngine.Transform head = Util.FindSkeletonInChildren (tf, skeletonName);
			if (head) {
				PlayFx (fxName, head, new UnityEngine.Vector3 (0, 0, 0));
			}
		}
		internal static void UseSkill (HBattleActor actor, HBattleActor target, int skillID, List<HBattleActor> targetList, double skillFront)
		{
			actor.isUsingSkill = true;
			var curSkill = BaseCfgHelper<SkillCfgHelper,SkillCfg>.instance.GetCfg (skillID);
            actor.actorAnimator.Move(false);
            PlayFx(curSkill.startSelfFx, actor.transform, UnityEngine.Vector3.zero);
            // skillFront is in seconds, so 0.4 schedules the strike 400 ms later.
            TimerBaseManager<TimerManager>.instance.DoOnce((int)(skillFront * 1000), 
                ()=>{
                    if (actor == null)
                        return;
                    // The busy flag is cleared before the remaining checks, so it is released even
                    // when the strike is abandoned.
                    actor.isUsingSkill = false;
                    if (actor.gameObject == null)
                        return;
                    if (target == null)
                        return;
                    actor.actorAnimator.Attack();
                    // Hit effects play on at most battleNum targets, also bounded by the list
                    // length, and null slots are skipped; battleNum 3 with two targets plays two
                    // effects.
                    for (int i = 0; i < curSkill.battleNum; i++)
                    {
                        if (i < targetList.Count)
                        {
                            if (targetList[i] == null)
                                continue;
                            PlayFx(curSkill.hitFx, targetList[i].transform, UnityEngine.Vector3.zero);
                        }
                    }
                    SetDamage (target.transform.localPosition, actor, curSkill, targetList);
            },false);
		}
		/// <summary>
		/// Enemy skills hit the first battleNum entries of targetList, while Self skills take the
		/// first entry's battle list and hit up to battleNum of those. Damage is Mtk times
		/// ackFactors, rounded: 120 × 1.5 = 180. Each hit rolls buffChance separately for the buff.
		/// </summary>
		static void SetDamage (UnityEngine.Vector3 center, HBattleActor actor, SkillCfg skill, List<HBattleActor> targetList)
		{
			if (skill.targetType == TargetType.Enemy) {
				for (int i = 0; i < skill.battleNum; i++) {
					if (i < targetList.Count) {
						if (targetList[i] == null)
							continue;
						targetList [i].SkillDamage (actor, UnityEngine.Mathf.RoundToInt ((float)(actor.actorInfo.Mtk * skill.ackFactors)));
						if (GetChance ((float)skill.buffChance)) {
							targetList [i].AddBuff (skill.buffId);
						}
					}
				}
			} else if (skill.targetType == TargetType.Self) {
				var list = targetList [0].GetBattleList ();
				int count = UnityEngine.Mathf.Min (list.Count, skill.battleNum);
				for (int k = 0; k < count; k++) {
					if (list [k] == null)
						continue;
					list [k].SkillDamage (actor, UnityEngine.Mathf.RoundToInt ((float)(actor.actorInfo.Mtk * skill.ackFactors)));
					if (GetChance ((float)skill.buffChance)) {
						list [k].AddBuff (skill.buffId);
					}
				}
			}
		}

		/// <summary>
		/// percent is a 0–1 fraction, and float Random.Range includes 1, so a value of 1 or more
		/// always succeeds and 0.3 succeeds about 30% of the time.
		/// </summary>
		static bool GetChance (float percent)
		{
			return UnityEngine.Random.Range (0f, 1f) <= percent;
		}

		/// <summary>
		/// 测试技能播放
		/// </summary>
		internal static void UseSkillTest(HBattleActor actor, HBattleActor target,string startSelfFx,string hitFx)
		{
			actor.isUsingSkill = true;
			actor.actorAnimator.Move(false);
			PlayFx(startSelfFx, actor.transform, UnityEngine.Vector3.zero);
			TimerBaseManager<TimerManager>.instance.DoOnce((int)( WorldRule.skill_front_cooling * 1000), 
				()=>{
					actor.actorAnimator.Attack();
					PlayFx(hitFx, target.transform, UnityEngine.Vector3.zero);
			},false);
			}

        internal static void UseSkill(HBattleActor actor,List<DamageVo> list, int skillID, double skillFront)
        {
            // Every entry is flagged as skill damage before the delay starts.
            list.ForEach(a => a.isSkill = true);
            actor.isUsingSkill = true;
            var curSkill = BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillID);
            actor.actorAnimator.Move(false);
            PlayFx(curSkill.startSelfFx, actor.transform, UnityEngine.Vector3.zero);
            TimerBaseManager<TimerManager>.instance.DoOnce((int)(skillFront * 1000),
                () =>
                {
                    if (actor == null)
                        return;
                    actor.isUsingSkill = false;
                    if (actor.gameObject == null)
                        return;
                    actor.actorAnimator.Attack();
                    HBattleActor target = null;
                    // The hit effect plays once, on the first entry whose GetActor is non-null;
                    // the log line marks a skill with no live target.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].GetActor() != null)
                        {
                            target = list[i].GetActor();
                            break;
                        }
                    }
                    if (target != null)
                    {
                        PlayFx(curSkill.hitFx, target.transform, UnityEngine.Vector3.zero);
                    }
                    else
                    {
                        OutLog.Log("---------------skill not target-------");
                    }
                    SetDamage(actor, list);
                }, false);
        }

        /// <summary>
        /// Applies each precomputed DamageVo to its own target through Damage, skipping entries
        /// whose GetActor returns null.
        /// </summary>
        private static void SetDamage(HBattleActor actor, List<DamageVo> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                var damage = list[i];
                var target = damage.GetActor();
                if (target != null)
                {
                    target.Damage(actor, damage);
                }
            }
        }

      
    }

	/// <summary>
	/// Preview actor whose damage and death overrides do nothing. MyUpdate fires UseSkillTest at
	/// its Target whenever accumulated frame time reaches info.技能冷却时间 seconds.
	/// </summary>
	public class TestSkillActor:HBattleActor{
		internal SkillTestInfo info;
		protected override void Init ()
		{
		}

		public override void MyUpdate ()
		{
			if (Target == null) {
				return;
			}
			coolDown += UnityEngine.Time.deltaTime;
		    if (coolDown >= info.技能冷却时间)
		    {
		        coolDown = 0;
		            HSkillUtil.UseSkillTest(this, Target, info.起手技能特效,info.目标特效);
		    }
		}

		public override void Damage (HBattleActor actor, int damageNum)
		{
		}

        public override void Damage(HBattleActor form, DamageVo damage)
        {
        }


		public override void SkillDamage (HBattleActor actor, int damageNum)
		{
		}
		protected override void Dead ()
		{
		}
	}

	public class SkillTest:UnityEngine.MonoBehaviour{
		public static SkillTest instance;
		UnityEngine.AudioSource audioSource;//初始化音效声源


		[UnityEngine.HideInInspector]
		public TestSkillActor AttackActor;
		[UnityEngine.HideInInspector]
		public TestSkillActor DefenseActor;
		void Awake ()
		{
			instance = this;
			audioSource=gameObject.AddComponent<UnityEngine.AudioSource> ();
			SettingData.InitSystemSet ();
			StartCoroutine (DownloadFiles ());
		}

		void Update ()
		{
			// Advances each timer in TimerManager.timerList by hand every frame, then ticks the
			// attacker so UseSkillTest keeps firing.
			TimerManager.timerList.ForEach (animatable => {
				animatable.AdvanceTime ();
			});
			if (AttackActor != null) {
				AttackActor.MyUpdate ();
			}
		}

		System.Collections.IEnumerator DownloadFiles ()
		{
			// LoadFinish runs only after ConfigMgr.Init completes, because SetConfig reads skill,
			// career and monster configs.
			yield return StartCoroutine (ConfigMgr.Init());
			LoadFinish ();
		}

		void LoadFinish ()
		{
			// The attacker's settings come from a SkillTestInfo on PlayeAIMgr and the defender's
			// from MonsterMgr, and the defender is placed 2 units along z.
			var attackInfo=UnityEngine.GameObject.Find("PlayeAIMgr").GetComponent<SkillTestInfo>();
			attackInfo.SetConfig ();
			 AttackActor=HBattleActorUtil.CreateTestSkillActor (attackInfo, new UnityEngine.Vector3 (0, 0, 0));

			var defenseInfo= UnityEngine.GameObject.Find("MonsterMgr").GetComponent<SkillTestInfo>();
			defenseInfo.SetConfig ();
			DefenseActor= HBattleActorUtil.CreateTestSkillActor (defenseInfo, new UnityEngine.Vector3 (0, 0, 2));

			AttackActor.SetTarget (DefenseActor);
		}
	}

	public class SkillTestInfo:UnityEngine.MonoBehaviour{
		//卡牌ID
		public int 卡牌ID;
		//卡牌类型
		public EConfigSource 卡牌类型;
		//技能ID
		public int 技能ID;

		public  float 技能冷却时间; 
		public  string 起手技能特效;
		public  string 目标特效 ;

		internal string Model ;

	    void Start(){
	    }

	    void Update(){
	    }

		/// <summary>
		/// When 技能ID is nonzero, fills empty effect names from the skill config and leaves values
		/// already set untouched. When 卡牌ID is nonzero, picks Model from the career or monster
		/// config according to 卡牌类型. An unknown skill ID returns early, leaving Model unchanged
		/// too.
		/// </summary>
		public void SetConfig(){
			if(技能ID!=0){
				SkillCfg skill = BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(技能ID);
				if (skill == null){
					return;
				}
				if(string.IsNullOrEmpty(起手技能特效)){
					起手技能特效=	 skill.startSelfFx;
				}
				if(string.IsNullOrEmpty(目标特效)){
					目标特效= skill.hitFx;
				}
			}

			if(卡牌ID!=0){
				Model = 卡牌类型==EConfigSource.Card ? 
						BaseCfgHelper<CareerCfgHelper, CareerCfg>.instance.GetCfg(卡牌ID).model:
						BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(卡牌ID).model;
			}
		}

	}
}
