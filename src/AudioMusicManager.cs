/*
 * Plays sound clips loaded from Resources at "Sound/" plus the id. The first PlayEffectByID
 * overload pools one AudioSource per id on a single object that is made when first needed and kept
 * across scene loads. ClearPool destroys that object, so the next call builds a new one. The other
 * overloads play on a source the caller gives, optionally after a delay through TimerUtil, and
 * remember that source by id so StopEffectByID can stop both kinds.
 */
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
        // Unity's null check also catches an object destroyed elsewhere; its pooled sources went
        // with it, so the dictionary is emptied before a new object is made.
        if (m_audioObject == null)
        {
            m_effects.Clear();
            m_audioObject = new GameObject(FunctionSwitch.AUDIOMGR);
            Object.DontDestroyOnLoad(m_audioObject);
        }
        AudioSource source;
        // A repeated id reuses its source, so playing it again restarts that clip rather than
        // layering a second copy.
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

    //清空音效池: the pooled sources stop with their object, and the next effect makes a new one
    public static void ClearPool()
    {
        if (m_audioObject != null)
        {
            Object.Destroy(m_audioObject);
        }
        m_audioObject = null;
        m_effects.Clear();
    }

    //在给定的AudioSource上播放的音效, by id
    private static Dictionary<string, AudioSource> m_sourceEffects = new Dictionary<string, AudioSource>();

    //在给定的AudioSource上, _delay 秒后播放; _is3D plays it in space at the source
    public static void PlayEffectByID(string _id, AudioSource _source, float _delay, bool _loop, bool _is3D)
    {
        _source.clip = Resources.Load<AudioClip>("Sound/" + _id);
        _source.loop = _loop;
        _source.spatialBlend = _is3D ? 1 : 0;
        // Only the last source played for an id is kept, so StopEffectByID cannot reach an earlier
        // one.
        m_sourceEffects[_id] = _source;
        PlayIn(_source, _delay);
    }

    public static void Play3DEffectByID(string _id, AudioSource _source, bool _loop)
    {
        PlayEffectByID(_id, _source, 0, _loop, true);
    }

    //播放 _times 次, each _delay after the one before
    public static void PlayEffectByIDSpecityTimes(AudioSource _source, string _id, int _times, float _delay)
    {
        PlayEffectByID(_id, _source, _delay, false, false);
        // With _times 3 and _delay 0.5, the plays are at 0.5, 1.0 and 1.5 seconds; with _times 1
        // or less there is only the first play.
        for (int i = 2; i <= _times; i++)
        {
            PlayIn(_source, _delay * i);
        }
    }

    public static void StopEffectByID(string _id)
    {
        AudioSource source;
        if (m_effects.TryGetValue(_id, out source) && source != null)
        {
            source.Stop();
        }
        if (m_sourceEffects.TryGetValue(_id, out source) && source != null)
        {
            source.Stop();
        }
    }

    private static void PlayIn(AudioSource _source, float _delay)
    {
        if (_delay <= 0)
        {
            _source.Play();
            return;
        }
        // The source may be destroyed before the timer fires, so it is checked again at that
        // moment.
        TimerUtil.In(_delay, () =>
        {
            if (_source != null)
            {
                _source.Play();
            }
        });
    }
}
