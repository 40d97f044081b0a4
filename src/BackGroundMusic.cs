/*
 * Asks the shared sound manager to play this object's configured background music type.
 */
using UnityEngine;

public class BackGroundMusic : MonoBehaviour 
{
    public BGMType bgmType;
    [HideInInspector]
    public string fittingSound;

    public void PlayMusic()
    {
        SoundMgr.instance.PlayBgMusic(bgmType);
    }
		
}
