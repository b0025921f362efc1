using UnityEngine;

/// <summary>
/// Opens the battle's UI views.
/// </summary>
public class BattleUIManager
{
    private static BattleUIManager m_instance;

    public static BattleUIManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new BattleUIManager();
            }
            return m_instance;
        }
    }

    //事件遮罩, each a child of JoyRoot's EventMask named after its type
    public enum HideMaskType
    {
        E_commom,
    }

    private Transform m_joyRoot;

    //摇杆和按钮的根节点
    public Transform JoyRoot
    {
        get
        {
            if (m_joyRoot == null)
            {
                m_joyRoot = GameObject.Find("joyStickControl").transform;
            }
            return m_joyRoot;
        }
    }

    //战斗界面能否触摸
    public void SetTouchEnable(bool _enable)
    {
    }

    //隐藏事件遮罩, or show it (_hide false) to hold off the battle's touches
    public void HideEventMask(bool _hide, HideMaskType _type)
    {
        Transform mask = JoyRoot.Find("EventMask/" + _type);
        if (mask != null)
        {
            mask.gameObject.SetActive(!_hide);
        }
    }

    //在父节点下打开界面
    public RectTransform InitUI(Transform _parent, string _path)
    {
        GameObject ui = (GameObject)Object.Instantiate(Resources.Load(_path));
        ui.transform.SetParent(_parent, false);
        return (RectTransform)ui.transform;
    }
}
