/*
 * Keeps a battle actor's UI overlay (click box, HP bar, speech bubble) on top of its model. Init
 * stores the actor, builds the HP and dialogue helpers and sizes the click box. Each frame Update
 * projects the model's centre and top points from the scene camera into the UI camera and ticks
 * the HP animation. SetHp and SetSpeak pass straight through to the helpers.
 */
using System;
using UIFramework;
using battle;
using UnityEngine;
using static GameType;

public class UIBattleObjectItem :MonoBehaviour{

	HBattleActor actor;
	GameObject Item;
	UIBattleActorHpItem hpItem;
  
    UIBattleDialogueItem dialogueItem;
    public UIBattleObjectItem Init(HBattleActor mActor)
    {
        actor = mActor;
		Item=GameObjectUtil.FindChildGO(transform, "Item");
		// The style flag is true only for card-sourced actors, and in PvP or country battles only
		// for our side; an enemy card in PvP gets false, and any card in other battle types gets
		// true.
		hpItem=new UIBattleActorHpItem(GameObjectUtil.FindChildGO(transform, "PART_BattleActorHp"), mActor.actorInfo.HP, mActor.actorInfo.MaxHP,mActor.actorInfo.isCardSource && (mActor.actorInfo.BattleType == BattleType.PvpBattle || mActor.actorInfo.BattleType== BattleType.CountryBattle ? mActor.actorInfo.IsOur : true));
        dialogueItem = new UIBattleDialogueItem(GameObjectUtil.FindChildGO(transform, "SpeakParent"));
		UpdateItem ();
        return this;
    }

	void UpdateItem ()
	{
		if (actor != null) {
			BoxCollider boxCollider = Item.GetComponent<BoxCollider> ();
			// COffset and CScale are "x,y" integer strings; "0,50" gives center (0,50,0), and
			// int.Parse throws on anything else.
			string[] arr = actor.actorInfo.COffset.Split (',');
			boxCollider.center = new Vector3 (int.Parse (arr [0]), int.Parse (arr [1]));
			arr = actor.actorInfo.CScale.Split (',');
			boxCollider.size = new Vector3 (int.Parse (arr [0]), int.Parse (arr [1]), 1);
			MyEventListener.Get (Item).onClick = (go) => {
                MessageCenter.PostMessage(EMessage.MainCity_OnActorClick, actor);
            };

        }
	}

    void Update()
    {
		if (Camera.main != null) {
			if (actor == null) {
				Destroy (gameObject);
				return;
			}
			if (actor.modelCentre == null) {
				MessageCenter.PostMessage (EMessage.Battle_Remove_Actor, actor);
				OutLog.LogError ("---------------Actor Not Remove Success--------");
				return;
			}
			// The world position goes to screen space through the scene camera and back to world
			// space through the UI camera, so the overlay follows the model.
			Vector3 pos = Camera.main.WorldToScreenPoint (actor.modelCentre.position);
			pos.z = 0;
			pos = UICamera.mainCamera.ScreenToWorldPoint (pos);
			transform.position = pos;
			Vector3 posTop = Camera.main.WorldToScreenPoint (actor.modelTop.position);
			posTop.z = 0;
			posTop= UICamera.mainCamera.ScreenToWorldPoint (posTop);
			hpItem.go.transform.position = posTop;
			// The bubble sits one HP-sprite height above the bar in local space.
			dialogueItem.go.transform.localPosition = hpItem.go.transform.localPosition + Vector3.up * (hpItem.hpSprite.height);
		}
		if (hpItem != null) {
			hpItem.UpdateHp ();
		}
       
    }

    public void SetHp(int hp)
    {
        hpItem.SetHp(hp);
    }

    public void SetSpeak(CardSpeakCfg speak, params object[] args)
    {
        dialogueItem.SetSpeak(speak,args);
    }



}
