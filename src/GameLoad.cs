/*
 * Boots the first loading stage. StartLoad runs global init, creates a GameLoad object, stores the
 * completion callback and loads system settings. After Unity calls Start, a coroutine shows the
 * Loading panel and waits on GetOSSUrl and ProcessUpate. It then polls each frame until ResInitMgr
 * reports finished, loads configs, hides Loading, fires the callback once and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public class GameLoad : MonoBehaviour {
	public delegate void CheckFileFinish ();

	void Start () {
		// Keeps the loader alive across scene loads while the update coroutine runs.
		DontDestroyOnLoad(this.gameObject);
		StartCoroutine(CoroutineUpdateRes());
	}

	static GameLoad instance;
	CheckFileFinish OnCheckFileFinish;

	public static void StartLoad (CheckFileFinish onCheckFileFinish) {
		GameInitMgr.Init ();
		GameObject go = new GameObject ("GameLoad");
		instance = go.AddComponent<GameLoad> ();
		instance.OnCheckFileFinish = onCheckFileFinish;
		SettingData.InitSystemSet ();
	}

	string yes = "ui_Confirm";
	string no = "ui_No_Notnow";

	IEnumerator CoroutineUpdateRes () {
        ResInitMgr.init();
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Loading);
        yield return ResInitMgr.GetOSSUrl();
        yield return ResInitMgr.ProcessUpate();
        while (true) {
            yield return null;
            if (ResInitMgr.checkFinish()) break;
        }
        StopCoroutine(CoroutineUpdateRes());
        yield return LoadConfig();
    }

    IEnumerator LoadConfig() {

       yield return StartCoroutine(ConfigMgr.Init());

        MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Loading);

        if(OnCheckFileFinish != null) {
            OnCheckFileFinish();
            OnCheckFileFinish = null;
        }
        Destroy(instance.gameObject);
    }
	
}
