using UnityEngine;
using UIFramework;

/// <summary>
/// 帐户保护页面
/// </summary>
public class UIProtectionAccountLogic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
