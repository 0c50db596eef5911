// Stand-in for the NGUI UI kit's NGUITools.PlaySound: as NGUI, plays the clip one-shot on an AudioSource of the
// listener's object, here the main camera (no sound here).
using UnityEngine;

public static class NGUITools
{
    public static void PlaySound(AudioClip clip, float volume, float pitch)
    {
        GameObject listener = GameObject.FindGameObjectWithTag("MainCamera");
        if (clip != null && listener != null)
        {
            AudioSource source = listener.GetComponent<AudioSource>();
            if (source == null)
            {
                source = listener.AddComponent<AudioSource>();
            }
            source.PlayOneShot(clip);
        }
    }
}
