using UnityEngine;

/// <summary>
/// The weapon list panel. Its weaponsItem entries sit three levels below it.
/// </summary>
public class PanelChangeWep : MonoBehaviour
{
    public int m_selectedId = 0;

    //选中, only the entry of that object id is highlighted
    public void setSelected(int _objId)
    {
        m_selectedId = _objId;
        foreach (weaponsItem item in this.GetComponentsInChildren<weaponsItem>())
        {
            item.transform.Find("highlighted").gameObject.SetActive(item.m_objId == _objId);
        }
    }
}
