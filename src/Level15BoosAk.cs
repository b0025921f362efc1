using UnityEngine;
using UnityEngine.UI;

public class Level15BoosAk : MonoBehaviour {

    EnemyModel m_model;
    bool m_isPopped;//是否弹出过
    GameObject m_guid;
    Text m_text;
    Button m_tipButton;

    void Awake()
    {
        m_model = GetComponent<EnemyModel>();
        m_guid = Instantiate(Resources.Load("common/TipCanvas")) as GameObject;
        m_guid.SetActive(false);
        m_text = m_guid.transform.Find("TipButton/systemBoard/boardText").GetComponent<Text>();
        m_tipButton = m_guid.transform.Find("TipButton").GetComponent<Button>();
        m_tipButton.onClick.AddListener(SendGun);
        vp_GlobalEvent.Register(EventName.SENDPOP, SendPop);
    }
    void OnDestroy()
    {
        vp_GlobalEvent.Unregister(EventName.SENDPOP, SendPop);
    }
    void SendPop()
    {
        PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_Vip, true);
    }

	// Update is called once per frame
	void LateUpdate () {
        //15关智障突击队血量50%
        if (!m_isPopped && m_model.Enemy_CurrentHp < 0.5f * m_model.enemy_HP)
        {
            // m_isPopped makes this run once per instance. With enemy_HP 1000, it fires on the first
            // frame current HP drops below 500 and pauses the game until the tip button is
            // pressed.
            PauseGameManager.Instance().PauseGame(); 
            m_text.text = "BOSS太强，体验下M4A1吧！";
            m_guid.SetActive(true);
            m_isPopped = true;
        }
	}

    void SendGun()
    {
        PauseGameManager.Instance().ResumeGame();
        vp_GlobalEvent<int, int, int>.Send(EventName.SENDGUIDEAWARD, 1, 2, 1);
        // The listener is removed before the canvas is destroyed, so SendGun cannot run a second
        // time.
        m_tipButton.onClick.RemoveListener(SendGun);
        Destroy(m_guid);
    }
}
