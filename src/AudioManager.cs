/*
 * Plays sounds by kind, keeping one AudioSource per kind in a static dictionary; each source is
 * made on first use, with its clip loaded from Resources "Audio/<kind name>". The on/off switch is
 * stored in PlayerPrefs. PlaySound does nothing while the switch is off, but Stop acts regardless.
 */
using System.Collections.Generic;
using UnityEngine;

public enum AudioKind
{
    Title,
    Btn,
    Dead
}

public static class AudioManager
{
    private static Dictionary<int, AudioSource> sources = new Dictionary<int, AudioSource>();

    // On by default.
    public static bool SoundSwitch
    {
        get { return PlayerPrefs.GetInt("SoundSwitch", 1) == 1; }
        set { PlayerPrefs.SetInt("SoundSwitch", value ? 1 : 0); }
    }

    public static void PlaySound(int kind, bool loop)
    {
        if (!SoundSwitch) return;
        var source = Source(kind);
        source.loop = loop;
        source.Play();
    }

    public static void Stop(int kind)
    {
        Source(kind).Stop();
    }

    private static AudioSource Source(int kind)
    {
        AudioSource source;
        // The null check also rebuilds a source whose GameObject was destroyed.
        if (!sources.TryGetValue(kind, out source) || source == null)
        {
            source = new GameObject("Audio" + (AudioKind)kind).AddComponent<AudioSource>();
            source.clip = Resources.Load<AudioClip>("Audio/" + (AudioKind)kind);
            sources[kind] = source;
        }
        return source;
    }
}
