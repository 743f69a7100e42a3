/*
 * Tints every child particle system with a colour set before Start, plays some of them, and
 * destroys the whole object two seconds after Start, whatever the systems' durations.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    ParticleSystem[] particle;
    Color color;
    byte r;
    byte g;
    byte b;
    byte a;

    public void SetParameters(Color color)
    {
        this.color = color;
    }
    public void SetParameters(byte r, byte g, byte b, byte a) 
    {
        this.r = r; this.g = g; this.b = b; this.a = a;
        this.color = new Color32(r, g, b, a);
    }
    void Start()
    {
        float time = 0;
        particle = gameObject.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particle.Length; i++)
        {
            particle[i].startColor = color;
            // Play runs only when this system's duration beats the longest seen so far: durations
            // 1, 3, 2 play the first two and leave the third unplayed.
            if (particle[i].duration > time)
            {
                time = particle[i].duration;
                particle[i].Play();
            }
        }
        Destroy(gameObject,2);
    }
}
