using UnityEngine;

/// <summary>
/// 背景音乐类型
/// </summary>
public enum BGMType
{
    main,
    pk,
    boss,
    Country,
}

/// <summary>
/// 声音管理: background music and the volumes; added to the Engine's object.
/// </summary>
public class SoundMgr : MonoBehaviour
{
    public static SoundMgr instance;

    private AudioSource bgSource;
    private BGMType? playing;

    /// <summary>
    /// 音效音量, 0 to 1, for whatever plays sound effects.
    /// </summary>
    public float soundAudioVol = 1;

    /// <summary>
    /// 音乐音量, 0 to 1.
    /// </summary>
    public float bgAudioVol
    {
        get { return bgSource.volume; }
        set { bgSource.volume = value; }
    }

    void Awake()
    {
        instance = this;
        bgSource = gameObject.AddComponent<AudioSource>();
        bgSource.loop = true;
    }

    /// <summary>
    /// Adds the listener that hears the game, and takes the volumes from the settings.
    /// </summary>
    public void InitAudioListener()
    {
        if (GetComponent<AudioListener>() == null)
        {
            gameObject.AddComponent<AudioListener>();
        }
        bgAudioVol = (float)SettingData.setting.music;
        soundAudioVol = (float)SettingData.setting.sound;
    }

    /// <summary>
    /// The track of a type is Prefabs/Sounds/BGM_&lt;type&gt;; the one already playing goes on.
    /// </summary>
    public void PlayBgMusic(BGMType type)
    {
        if (playing == type && bgSource.isPlaying)
        {
            return;
        }
        playing = type;
        bgSource.clip = HBattleResCache.LoadSound("BGM_" + type);
        bgSource.Play();
    }

    public void StopBgSound()
    {
        playing = null;
        bgSource.Stop();
    }
}
