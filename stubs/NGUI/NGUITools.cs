// Stand-in for the NGUI UI kit's NGUITools.PlaySound: plays nothing (no sound here).
using UnityEngine;

public static class NGUITools
{
    public static void PlaySound(AudioClip clip, float volume, float pitch)
    {
    }
}
