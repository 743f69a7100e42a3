/*
 * Plays a click clip through AudioMgr when the Button on this object is clicked, using a clip
 * loaded from Resources if none is assigned; no listener is added without a Button or a clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSoundCompt : MonoBehaviour
{
    public AudioClip audioClip;
    public Button button;

    AudioSource _curAudioSource;


    float _soundVolume;

    void Start()
    {
        button = this.transform.GetComponent<Button>();

        if (button != null)
        {
            if (audioClip == null)
            {
                audioClip = Resources.Load("Audio/Source/Sound/buttonClick") as AudioClip;

            }

            if (audioClip != null)
            {
                button.onClick.AddListener(OnButton);
            }
        }
    }

    void OnButton()
    {
        // Further clicks are ignored as long as the source returned by the first play still
        // exists.
        if (_curAudioSource == null)
        {
            _curAudioSource = AudioMgr.Instance.Play(audioClip, Vector3.zero, 1f, false);
        }

    }
}
