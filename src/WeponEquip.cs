/*
 * Click handler whose Start caches the object's AudioSource; OnPointerClick has an empty body, so
 * a click here does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WeponEquip : MonoBehaviour,IPointerClickHandler {

    protected AudioSource m_Audio;             //声音控件

    void Start()
    {
        m_Audio = this.transform.gameObject.GetComponent<AudioSource>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
       
    }
}
