/*
 * HP bar that eases toward a target value. SetHp sets the target and a step size, and each
 * UpdateHp call, made every frame by UIBattleObjectItem, moves the shown value one step and
 * refreshes the fill.
 */
using UnityEngine;
namespace battle
{
	public class UIBattleActorHpItem
	{
		internal GameObject go;
		internal UISprite hpSprite;
		int oldHp;
		int newHp;
		int maxHp;
		float hpSpeed;
		public UIBattleActorHpItem (GameObject go, int oldHp,int maxHp,bool state)
		{
			this.go = go;
			hpSprite=GameObjectUtil.FindChildComponent<UISprite>(go, "BloodTiao");
			this.oldHp = oldHp;
			this.maxHp = maxHp;
			SetHpStyle (state);
		}

		public void SetHp (int mHp)
		{
			newHp = mHp;
			// The gap is split into about twenty steps of at least 1 HP each, so going from 1000
			// to 500 moves 25 per step.
			hpSpeed = Mathf.Abs (newHp - oldHp) / 20f;
			UpdateHp ();
		}

		internal void UpdateHp ()
		{
			if (oldHp!=newHp) {
				oldHp = (int)Mathf.MoveTowards ((float)oldHp, newHp, Mathf.Max (hpSpeed, 1f));
				// The fill never drops below 0.02 unless the target is zero, so 10 of 1000 shows
				// 0.02.
				hpSprite.fillAmount = Mathf.Max ((float)oldHp / maxHp, newHp ==0?0:0.02f);
			}
		}

		void SetHpStyle (bool state)
		{
			if (state) {
				hpSprite.spriteName = "战斗血条-绿";
			} else {
				hpSprite.spriteName = "战斗血条-红";
			}
		}
	}
}
