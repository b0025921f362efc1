/*
 * Counts nested pause requests, so Time.timeScale goes back to 1 only once every PauseGame has a
 * matching ResumeGame. Every PauseGame also pauses all sound effects.
 */
using UnityEngine;

public class PauseGameManager {
	protected static PauseGameManager m_Instance;
    private int m_PauseCount;
	
    static PauseGameManager()
    {
    }

	public static PauseGameManager Instance() 
	{
		if (m_Instance == null) {
			m_Instance = new PauseGameManager();
		}

		return m_Instance;
	}

    public void PauseGame()
    {
        m_PauseCount++;
        if (m_PauseCount > 0)
        {
            AudioMusicManager.PauseAllEffect();
            Time.timeScale = 0;
        }
    }

	public void ResumeGame()
    {
        // A resume without a pending pause leaves the count at 0 instead of going negative.
        if (m_PauseCount > 0)
        {
            m_PauseCount--;
        }

        if (m_PauseCount <= 0)
        {
            Time.timeScale = 1;
            if (m_PauseCount < 0)
            {
                m_PauseCount = 0;
            }
        }
    }
}
