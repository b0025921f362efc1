/*
 * Looks up m_TextID through MultiLanguage in the current game language and stores the result in
 * text. ExecuteInEditMode makes Start, and so the lookup, run in the editor too.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class CustomText : MonoBehaviour
{
    public string text = string.Empty;
    public string m_TextID = "0";
    // Use this for initialization
    void Start()
    {
        UpdateContent();
    }


    /// <summary>
    /// 更新语言文字
    /// </summary>
    public void UpdateContent()
    {
        text = MultiLanguage.Instance().getById(m_TextID, GameDefine.GamelanDir[GameDefine.GAME_LANGUAGE]);
        if (text.Equals("-1"))
        {
            return;
        }
    }
}
