/*
 * Plays this object's AudioSource once Start runs, either at once or after m_DelayTime through
 * TimerUtil. Playback is skipped when the player's effect-sound setting read at Start is on.
 */
using UnityEngine;

public class SingleVoiceEffect : MonoBehaviour
{
    public bool isPlayOnece;
    public bool isPlayOnAwake;
    public float m_DelayTime;
    public bool isLoop=true;
    public bool isVoiceClose = false;
    private AudioSource  m_audio;
    public AudioClip m_audioClip = null;
    public string m_Audioname = null;

    void Awake()
    {
        m_audio = GetComponent<AudioSource>();     
    } 

    void OnDestroy()
    {
    }

	// Use this for initialization
	void Start () 
    {
		// Overwrites any inspector value, so only the player setting decides muting.
		isVoiceClose = (bool)PlayerDataManager.GetInstance().P_playerinfo.m_IsEffectclose;
        if (isLoop)
        {
            // Only turns looping on. With isLoop false, the AudioSource keeps its own loop
            // setting.
            m_audio.loop = isLoop;
        }
        if (isPlayOnAwake)
        {
            PlayerEffectVoice();
        }
        else
        {
            TimerUtil.In(m_DelayTime, PlayerEffectVoice);
        }
       
	}

    void PlayerEffectVoice()
    {
        if (isVoiceClose)
            return;
        // Without an assigned clip, the AudioSource plays the clip it already has.
        if (m_audioClip != null)
            m_audio.clip = m_audioClip;
        m_audio.Play();
    }
}
