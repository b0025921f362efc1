using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls a method after a delay in game time. The timers run in the Update of a hidden object that
/// the first timer creates.
/// </summary>
public class TimerUtil : MonoBehaviour
{
    public delegate void Callback();

    class Timer
    {
        public float m_time;
        public Callback m_callback;
    }

    private static TimerUtil m_runner;
    private static List<Timer> m_timers = new List<Timer>();

    public static void In(float _delay, Callback _callback)
    {
        if (m_runner == null)
        {
            m_timers.Clear();
            GameObject go = new GameObject("TimerUtil");
            DontDestroyOnLoad(go);
            m_runner = go.AddComponent<TimerUtil>();
        }
        Timer timer = new Timer();
        timer.m_time = Time.time + _delay;
        timer.m_callback = _callback;
        m_timers.Add(timer);
    }

    //取消所有调用该方法的计时
    public static void CancelAll(string _methodName)
    {
        m_timers.RemoveAll(t => t.m_callback.Method.Name == _methodName);
    }

    void Update()
    {
        foreach (Timer timer in m_timers.ToArray())
        {
            if (timer.m_time <= Time.time && m_timers.Remove(timer))
            {
                timer.m_callback();
            }
        }
    }
}
