using UnityEngine;

/// <summary>
/// The current card's voices in the AR scene (ARRoot adds it): ac_0..ac_3 the narration and ac_4
/// the nursery rhyme, played on one AudioSource of its own.
/// </summary>
public class GlobalMusicContro : MonoBehaviour
{
    public static GlobalMusicContro Instance;

    public AudioClip ac_0;
    public AudioClip ac_1;
    public AudioClip ac_2;
    public AudioClip ac_3;
    public AudioClip ac_4;

    AudioSource _voice;

    void Awake()
    {
        Instance = this;
        _voice = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// The narration in the language ARViewContr shows: 0 both (ac_0), 1 Chinese (ac_1), 2 English (ac_2).
    /// </summary>
    public void PlayDecideVoice()
    {
        PlayVoice(ARViewContr.GetInstance == null ? 0 : ARViewContr.GetInstance.Get_n_ChineseOREnglis);
    }

    public void PlayVoice(int index)
    {
        AudioClip[] clips = { ac_0, ac_1, ac_2, ac_3, ac_4 };
        _voice.Stop();
        _voice.clip = clips[index];
        if (_voice.clip != null)
        {
            _voice.Play();
        }
    }

    public void StopAllVoice()
    {
        _voice.Stop();
    }

    public void MuteOrPlayAllVoice()
    {
        _voice.mute = !_voice.mute;
    }
}
