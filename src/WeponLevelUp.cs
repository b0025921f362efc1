using UnityEngine;
using UnityEngine.EventSystems;

public class WeponLevelUp : MonoBehaviour,IPointerClickHandler{
    /// <summary>
    /// 升级按钮
    /// </summary>

    protected AudioSource m_Audio;             //声音控件
    public GameObject m_effectWeaponLevelUp;

	void Start () {
        m_Audio = this.transform.gameObject.GetComponent<AudioSource>();

        if (m_effectWeaponLevelUp != null)
        {
            m_effectWeaponLevelUp.SetActive(false);
        }

    }

    /// <summary>
    /// Hides the level-up effect on every enable, so an earlier play does not stay visible.
    /// OnEnable runs before Start on first activation, so it checks the field as Start does.
    /// </summary>
    void OnEnable()
    {
        if (m_effectWeaponLevelUp != null)
        {
            m_effectWeaponLevelUp.SetActive(false);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
       
    }

}
