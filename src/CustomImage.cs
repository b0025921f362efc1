/*
 * Holds an image ID. On UpdateContent it stores the name that MutiImageLan returns for that ID in
 * the current game language.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CustomImage : MonoBehaviour
{

    private Image m_Image;
    public string m_ImageID = "0";
    public string m_ImageName = string.Empty;
    void Awake()
    {
        
    }

    void Start()
    {

    }

    public void UpdateContent()
    {
        m_ImageName = MutiImageLan.Instance().getById(m_ImageID, GameDefine.GamelanDir[GameDefine.GAME_LANGUAGE]);
        if (m_ImageName.Equals("-1"))
        {
            return;
        }
    }

}
