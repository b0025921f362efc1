/*
 * Watches a boss enemy's HP once its EnemyModel has loaded, and sends guide events when the HP
 * crosses the percentage thresholds set with setBlood. It also reports each HP change as a
 * percentage, and on level 1 starts a one-time special sequence at under about 10% HP.
 */
using UnityEngine;

public class LevelBoosAk : MonoBehaviour {

    private EnemyModel m_model;
    private int blood1;//60%的时候做指引
    private int blood1_guide;//指引ID
    string enemyID = string.Empty;
    bool m_inspecial;
    float m_saveHp;

    void Awake()
    {
        m_model = GetComponent<EnemyModel>();
    }
    void OnDestroy()
    {
    }
    public void setEnemyID(string id)
    {
        enemyID = id;
    }
    public void setBlood(int blood1,int blood1_guide)
    {
        this.blood1 = blood1;
        this.blood1_guide = blood1_guide;
    }

	// Update is called once per frame
	void LateUpdate () {
        if (!m_model.Loaded)
            return;
        // blood1 is a percentage. With blood1 60 and enemy_HP 1000, the guide id is sent on every
        // frame while current HP is above 0 and below 600.
        if (m_model.Enemy_CurrentHp > 0 && m_model.Enemy_CurrentHp < blood1 * 0.01 * m_model.enemy_HP)
        {
            GuideManager.Instance().GetCurrentID();
            vp_GlobalEvent<int>.Send("GUIDE_START", blood1_guide);
        }
        // m_saveHp starts at 0, so the first loaded frame reports the HP unless it is already 0.
        if (m_saveHp != m_model.Enemy_CurrentHp)
        {
            m_saveHp = m_model.Enemy_CurrentHp;
            // The percentage is truncated: 456 of 1000 sends "<id>|45".
            int hpPercent = (int)(m_model.Enemy_CurrentHp / m_model.enemy_HP * 100);
            vp_GlobalEvent<string, string>.Send("GuideSystemEventName", "BloodZonePrecent", enemyID + "|" + hpPercent);
        }
        //引导航母开怀
        if (m_model.Enemy_CurrentHp > 0 && m_model.Enemy_CurrentHp < 0.099999994f * m_model.enemy_HP && !m_inspecial &&
            (int)GlobalLevelData.Instance.levelNum == 1 && GuideSystem.m_level1BossIsShow && m_model.enemy_type == (int)EnemyModel.E_ENEMY_TYPE.BOSSSHOOTER)
        {
            // Clearing the static flag and setting m_inspecial stop the sequence from running
            // again, and the boss stays invincible while it plays.
            GuideSystem.m_level1BossIsShow = false;
            m_inspecial = true;
            m_model.State = EnemyModel.E_ENEMY_STATE.Invincible;
            m_model.BehaviorTree.SetVariableValue("m_guidspecial", 1);
            vp_GlobalEvent.Send(EventName.PLAYER_DOWN_ACTION);
        }
	}
}
