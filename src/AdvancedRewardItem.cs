/*
 * Fills one reward row: init finds the Ico and num children, sets the icon by the item ID and
 * shows the count as x plus the number, for example x5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AdvancedRewardItem : MonoBehaviour {
    Image m_Ico;
    Text m_num;

    public void init(GameDefine.ObjectInfo giftsPackage)
    {
        m_Ico = this.transform.Find("Ico").GetComponent<Image>();
        m_num = this.transform.Find("num").GetComponent<Text>();

        m_Ico.sprite = IconManager.Instance.GetSpriteOfItemByItemId(giftsPackage.objectId);
        m_num.text = "x" + giftsPackage.objectNum;
    }
}
