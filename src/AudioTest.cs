/*
 * Draws four immediate-mode GUI buttons that exercise AudioMgr: start or stop the background
 * track, or play the same Resources clip either attached to this transform or at the world origin.
 */
using UnityEngine;

public class AudioTest : MonoBehaviour
{
    void OnGUI()
    {
        if (GUI.Button(new Rect(100, 50, 100, 40), "playBG"))
        {
            AudioMgr.Instance.PlayBG("yanyuan", false);
        }
        else if (GUI.Button(new Rect(100, 100, 100, 40), "play trans"))
        {
            AudioMgr.Instance.Play(Resources.Load("Audio/Source/Sound/mario") as AudioClip, transform,false);
        }
        else if (GUI.Button(new Rect(100, 150, 100, 40), "stopBG"))
        {
            AudioMgr.Instance.StopBG();
        }
        else if (GUI.Button(new Rect(100, 200, 100, 40), "play vetor"))
        {
            AudioMgr.Instance.Play(Resources.Load("Audio/Source/Sound/mario") as AudioClip, Vector3.zero,false);
        }
    }
}
