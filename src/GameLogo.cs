/*
 * Waits DelayTime seconds after start (3 by default), then loads the Start scene in place of the
 * current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Logo动画
/// </summary>
public class GameLogo : MonoBehaviour
{
    /// <summary>
    /// 时间设置
    /// </summary>
    public float DelayTime = 3;

    void Start()
    {
        StartCoroutine(LoadStartScene());
    }

    IEnumerator LoadStartScene()
    {
        yield return new WaitForSeconds(DelayTime);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Start");
    }
}
