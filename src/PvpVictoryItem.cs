/*
 * Fills one PVP reward row: init looks up the item's picture and name in the items table by the
 * ID's string form, then shows the count as x plus the number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CodeStage.AntiCheat.ObscuredTypes;

public class PvpVictoryItem : MonoBehaviour
{
    Image m_Ico;
    Text m_num;
    Text m_name;
    public void init(ObscuredInt _id,ObscuredInt _num)
    {
        m_Ico = this.transform.Find("Icon").GetComponent<Image>();
        m_num = this.transform.Find("Num").GetComponent<Text>();
        m_name = this.transform.Find("Name").GetComponent<Text>();

        //显示材料道具
        string icon;
        icon = items.Instance().getById(_id.ToString(), "items_pic");
        m_Ico.sprite = IconManager.Instance.GetSpriteByImgName(icon);
        m_name.text = items.Instance().getById(_id.ToString(), "items_name");
        m_num.text = "x" + _num;
    }
}
