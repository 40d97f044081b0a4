/*
 * One card slot in the PvP bottom bar. The constructor subscribes to Battle_Change_Hp and Dispose
 * unsubscribes, which is why the fight panel disposes every slot. UpdateItem binds a BattleCardVo,
 * or an empty slot, and resets the slot to not in battle and full colour. Clicking a filled slot
 * that is not in battle marks it in battle and posts CreatePKActor with the card, and SetIsDead
 * grays the slot.
 */
using UIFramework;
using UnityEngine;

namespace battle
{
    public class UIFightItem : IDispose
    {
        private GameObject go;
        private BattleCardVo card;
        private bool IsInBattle;
        private UITexture Texture;
        private UILabel AddNum;
        private UILabel Level;
        private GameObject InBattle;
        private GameObject NoBattle;
        private UISprite HP;

        public UIFightItem(GameObject go)
        {
            this.go = go;
            Texture = GameObjectUtil.FindChildComponent<UITexture>(go, "Texture");
            AddNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Heart/Label");
            Level = GameObjectUtil.FindChildComponent<UILabel>(go, "LV");
            InBattle = GameObjectUtil.FindChild(go, "InBattle");
            NoBattle = GameObjectUtil.FindChild(go, "NoBattle");
            HP = GameObjectUtil.FindChildComponent<UISprite>(go, "HP/HPtiao");

            MessageCenter.AddMessage<HBattleActor>(EMessage.Battle_Change_Hp, OnHpChange);
            MyEventListener.Get(go).onClick = g =>
            {
                // IsInBattle stops the same card from being sent twice until UpdateItem clears the
                // flag.
                if (!IsInBattle && card != null)
                {
                    SetBattle();
                    MessageCenter.PostMessage(EMessage.CreatePKActor, card);
                }
            };
        }

        private void OnHpChange(HBattleActor actor)
        {
            // An HP event arriving while the slot is empty is ignored.
            if (card != null && actor.actorInfo.BattleID == card.battleId && actor.actorInfo.GroupID == card.groupId)
            {
                // An event counts only when both BattleID and GroupID match. The bar shows HP over
                // MaxHP as a float; for example, 250 of 1000 gives 0.25.
                HP.fillAmount = actor.actorInfo.HP / (float) actor.actorInfo.MaxHP;
            }
        }

        public void UpdateItem(BattleCardVo card)
        {
            Show();
            this.card = card;
            IsInBattle = false;
            // Colour undoes the gray left by an earlier SetIsDead, since CreateCard reuses slot
            // objects.
            ColorUtil.Colour(go);
            // Without a card or its cardVo, the slot shows zero HP, no markers, the level text for
            // 0 and no icon.
            if (card == null || card.cardVo == null)
            {
                HP.fillAmount = 0;
                NoBattle.SetActive(false);
                InBattle.SetActive(false);
                Level.text = UICardUtil.GetLevelText(0);
                AddNum.text = string.Empty;
                Texture.mainTexture = null;
            }
            else
            {
                HP.fillAmount = 1;
                NoBattle.SetActive(true);
                InBattle.SetActive(false);
                Level.text = UICardUtil.GetLevelText(card.cardVo.level);
                // A Transfer of 0 shows nothing; a Transfer of 3 shows "+3".
                AddNum.text = card.cardVo.Transfer == 0 ? string.Empty : "+" + card.cardVo.Transfer;
                Texture.mainTexture = AssetMgr.LoadIcon(card.cardVo.CareerCfg.icon);
            }
        }

        public void SetBattle()
        {
            IsInBattle = true;
            NoBattle.SetActive(false);
            InBattle.SetActive(true);
        }

        /// <summary>
        /// IsInBattle is left unchanged here.
        /// </summary>
        public void SetIsDead()
        {
            NoBattle.SetActive(false);
            InBattle.SetActive(false);
            ColorUtil.Gray(go, true);
        }

        public void Show()
        {
            go.SetActive(true);
        }

        public void Hide()
        {
            go.SetActive(false);
        }

        public void Dispose()
        {
            MessageCenter.RemoveMessage<HBattleActor>(EMessage.Battle_Change_Hp, OnHpChange);
        }
    }
}
