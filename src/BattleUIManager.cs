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

    //在父节点下打开界面
    public RectTransform InitUI(Transform _parent, string _path)
    {
        GameObject ui = (GameObject)Object.Instantiate(Resources.Load(_path));
        ui.transform.SetParent(_parent, false);
        return (RectTransform)ui.transform;
    }
}
