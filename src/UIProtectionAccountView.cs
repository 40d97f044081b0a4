using UnityEngine;
using UIFramework;

/// <summary>
/// 帐户保护页面
/// </summary>
public class UIProtectionAccountView : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
}
