/*
 * Speech bubble over a battle actor. SetSpeak shows it and plays the opening tweens, then after
 * the configured time plays the closing tweens, and the first closing tween hides the object when
 * it finishes.
 */
using System;
using UIFramework;

using UnityEngine;

public class UIBattleDialogueItem
{
	internal GameObject go;
	UITweener[] animations;
	UITweener[] backAnimations;
	UILabel speakText;
	public UIBattleDialogueItem (GameObject go)
	{
		this.go = go;
		animations= GameObjectUtil.FindChild (go, "Dialogue").GetComponents<UITweener> () ;
		backAnimations= GameObjectUtil.FindChild (go, "Dialogue/BackAnimation").GetComponents<UITweener> () ;
		// Dialogue/BackAnimation must hold at least one tweener, since the first one's finish
		// callback is what hides the bubble again.
		backAnimations [0].AddOnFinished (Hide);
		speakText=GameObjectUtil.FindChildComponent<UILabel> (go, "Dialogue/BackAnimation/Label") ;
		go.SetActive (false);
	}

	void Hide ()
	{
		if (go != null) {			
			go.SetActive (false);
		}
	}

	public void SetSpeak (CardSpeakCfg speak,params object[] args)
	{
		go.SetActive (true);
		Array.ForEach (animations, a => {
			a.ResetToBeginning ();
			a.PlayForward ();
		});
		Array.ForEach (backAnimations, a => {
			a.ResetToBeginning ();
			a.enabled=false;
		});
		speakText.text =Language.text (speak.Content,args);
		// speak.times is in seconds, so 2.5 becomes a 2500 ms wait before the closing tweens
		// start.
		TimerBaseManager<TimerManager>.instance.DoOnce((int)(speak.times*1000), () => {
			if (backAnimations != null && backAnimations.Length !=0) {
				Array.ForEach (backAnimations, a => {
					a.PlayForward ();
				});
			} 
		
		}, false);
	}
}
