/*
 * Plays background music on the AudioSource attached to the same object and spawns separate
 * sources for one-off or looping sounds at a transform or a world point. Awake keeps the first
 * instance as the static Instance, destroys any later copy, and keeps the object across scene
 * loads. The name-based PlayBG remembers the last track name so that repeating it does not restart
 * playback, and StopBG clears that name. Music uses m_MusicVol, while the positional Play
 * overloads scale their volume by m_ButtonVol.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioMgr : MonoBehaviour
{
    public AudioSource m_AudioSource;                  // 播放器
    private AudioClip m_PlayClip; //播放器片段

    private string m_CurMusicName = string.Empty;  //当前的背景音乐名

    /*背景音乐音量*/
    private float m_MusicVol = 1F;
    /*按钮音效音量*/
    private float m_ButtonVol = 1F;
    /*游戏音效音量*/
    private float m_SoundVol = 1F;

    /// <summary>
    /// The setter also writes to the source at once, so music that is already playing changes
    /// volume without restarting.
    /// </summary>
    public float MusicVol
    {
        set
        {
            m_MusicVol = value;
            m_AudioSource.volume = m_MusicVol;
        }
    }


    public float ButtonVol
    {
        set { m_ButtonVol = value; }
    }

    public float SoundVol
    {
        set { m_SoundVol = value; }
    }

    private static AudioMgr instance = null;
    public static AudioMgr Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        // A second AudioMgr, such as one in a scene that is loaded again, destroys its own object,
        // and the first instance keeps its source.
        if (instance != null && instance != this)
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else
        {
            instance = this;

            // RequireComponent guarantees this component exists, and the lookup overwrites any
            // value assigned in the inspector.
            m_AudioSource = GetComponent<AudioSource>();
        }
        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
    }


    /// <summary>  
    /// 播放 背景音乐  
    /// 资源放在Resources/Audio/Source/BGMusic内  
    /// </summary>  
    /// <param name="fileName">BGMusic下的文件名，不带后缀</param>  
    /// <param name="bLoop">是否循环播放</param>  
    public void PlayBG(string fileName, bool bLoop = false)
    {
        // The comparison is exact and case-sensitive, so calling PlayBG("Theme") twice leaves the
        // first playback running. A null fileName throws here because Equals is called on it.
        if (!fileName.Equals(m_CurMusicName)) //当前播放的背景音乐不是参数里的背景音乐  
        {
            // Resources.Load returns null when no asset exists at the path, and the as cast also
            // gives null for an asset that is not an AudioClip.
            m_PlayClip = Resources.Load("Audio/Source/BGMusic/" + fileName) as AudioClip;
            m_AudioSource.clip = m_PlayClip;
            m_AudioSource.volume = m_MusicVol;
            m_AudioSource.loop = bLoop;
            m_AudioSource.Play();

            // The name is recorded after playback starts, so further calls with the same name do
            // nothing until StopBG clears it.
            m_CurMusicName = fileName;
        }

        Debug.Log("AudioManager::Play()");
    }

    /// <summary>
    /// This overload skips the name check and leaves m_CurMusicName unchanged, so it always
    /// restarts playback.
    /// </summary>
    public void PlayBG(AudioClip clip, bool bLoop = false)
    {
        m_AudioSource.clip = clip;
        m_AudioSource.volume = m_MusicVol;
        m_AudioSource.loop = bLoop;
        m_AudioSource.Play();
    }



    /// <summary>  
    /// 停止播放背景音乐  
    /// </summary>  
    public void StopBG()
    {
        m_AudioSource.Stop();
        // Clearing the name lets the next PlayBG with the same file load and play it again.
        m_CurMusicName = string.Empty;

        Debug.Log("Stop background music");
    }

    /// <summary>
    /// AudioSource.isPlaying is false while the source is paused as well as when it is stopped.
    /// </summary>
    public bool IsPlayingBG()
    {
        return m_AudioSource.isPlaying;
    }

    /// <summary>
    /// Pausing keeps m_CurMusicName, so PlayBG with the same name does nothing until UnPauseBG
    /// resumes playback.
    /// </summary>
    public void PauseBG()
    {
        m_AudioSource.Pause();
    }

    public void UnPauseBG()
    {
        m_AudioSource.UnPause();
    }
    /// <summary>
    /// With volume 1 and pitch 1, the sound plays at the full m_ButtonVol.
    /// </summary>
    public AudioSource Play(AudioClip clip, Transform emitter, bool loop)
    {
        return Play(clip, emitter, 1, 1, loop);
    }

    public AudioSource Play(AudioClip clip, Transform emitter, float volume, bool loop)
    {
        return Play(clip, emitter, volume, 1, loop);
    }

    public AudioSource Play(AudioClip clip, Transform emitter, float volume, float pitch, bool loop)
    {
        //Create an empty game object  
        GameObject go = new GameObject("Audio:" + clip.name);
        // The position is set before parenting, so the sound starts at the emitter and then
        // follows it as a child.
        go.transform.position = emitter.position;
        go.transform.parent = emitter;

        //Create the source  
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        // The given volume is a share of the button volume that the settings keep.
        source.volume = volume * m_ButtonVol;
        source.pitch = pitch;
        source.loop = loop;
        source.Play();
        // A non-looping object is removed after clip.length seconds whatever the pitch. The caller
        // must destroy the object of a looping sound, which it can reach through the returned
        // source.
        if (!loop)
        {
            Destroy(go, clip.length);
        }
        return source;
    }

    public AudioSource Play(AudioClip clip, Vector3 point, bool loop)
    {
        return Play(clip, point, 1, 1, loop);
    }

    public AudioSource Play(AudioClip clip, Vector3 point, float volume, bool loop)
    {
        return Play(clip, point, volume, 1, loop);
    }

    /// <summary>
    /// This overload has no parent, so the sound stays at the fixed world point.
    /// </summary>
    public AudioSource Play(AudioClip clip, Vector3 point, float volume, float pitch, bool loop)
    {
        //Create an empty game object  
        GameObject go = new GameObject("Audio:" + clip.name);
        go.transform.position = point;

        //Create the source  
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        // The given volume is a share of the button volume that the settings keep.
        source.volume = volume * m_ButtonVol;
        source.pitch = pitch;
        source.loop = loop;
        source.Play();
        if (!loop)
        {
            // The object is removed after clip.length seconds, as in the emitter overload.
            DestroyObject(go, clip.length);
        }
        return source;
    }
}
