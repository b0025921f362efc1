using UnityEngine;
using UnityEngine.UI;

//3关引导技能0 因为资源第37关没有技能可以使用
public class Level3SkillGuid : MonoBehaviour
{
    GameObject m_guid;
    Transform m_guidsys;
    Text m_text;
    Transform m_oldParent;
    Transform m_skillButton;

	void Awake () {
        m_guid = Instantiate(Resources.Load("battleui/GuideCanvas")) as GameObject;
        m_guidsys = m_guid.transform.Find("guideSystem");
        m_guid.SetActive(false);
        m_text = m_guid.transform.Find("guideSystem/normalSmallBoard_4/boardText").GetComponent<Text>();
        vp_GlobalEvent<string>.Register(EventName.GUIDSKILL, GuidSkill);
        vp_GlobalEvent.Register(EventName.RELEASSKILL, SendSkill);
	}

    void OnDestroy()
    {
        vp_GlobalEvent.Unregister(EventName.RELEASSKILL, SendSkill);
        vp_GlobalEvent<string>.Unregister(EventName.GUIDSKILL, GuidSkill);
    }

    /// <summary>
    /// skillName names a child of the joyStickControl object. The child is moved under the guide panel so
    /// it shows over the overlay, and its old parent is kept for SendSkill.
    /// </summary>
    void GuidSkill(string skillName)
    {
        GameObject joyStick = GameObject.Find("joyStickControl");
        Transform skillButton = joyStick.transform.Find(skillName);
        skillButton.gameObject.SetActive(true);
        m_skillButton = skillButton;

        PauseGameManager.Instance().PauseGame();

        m_oldParent = skillButton.parent;
        skillButton.SetParent(m_guidsys, false);
        m_text.text = "体验下全屏轰炸吧！";
        m_guid.SetActive(true);
    }

    void SendSkill()
    {
        // GuidSkill must have run first, since m_skillButton and m_oldParent are only set there.
        m_skillButton.SetParent(m_oldParent, false);
        PauseGameManager.Instance().ResumeGame();
        Destroy(m_guid);
    }
}
