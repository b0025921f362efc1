using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays sound effects by their id, one AudioSource per id on the audio object.
/// </summary>
public class AudioMusicManager
{
    private static GameObject m_audioObject;
    private static Dictionary<string, AudioSource> m_effects = new Dictionary<string, AudioSource>();

    public static AudioSource PlayEffectByID(string _id)
    {
        if (m_audioObject == null)
        {
            m_effects.Clear();
            m_audioObject = new GameObject(FunctionSwitch.AUDIOMGR);
            Object.DontDestroyOnLoad(m_audioObject);
        }
        AudioSource source;
        if (!m_effects.TryGetValue(_id, out source))
        {
            source = m_audioObject.AddComponent<AudioSource>();
            source.clip = Resources.Load<AudioClip>("Sound/" + _id);
            m_effects[_id] = source;
        }
        source.Play();
        return source;
    }

    public static void PauseAllEffect()
    {
        foreach (AudioSource source in m_effects.Values)
        {
            source.Pause();
        }
    }
}
