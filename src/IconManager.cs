using UnityEngine;

/// <summary>
/// Hands out the game's sprites by their path under Resources.
/// </summary>
public class IconManager
{
    private static IconManager m_instance;

    public static IconManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new IconManager();
            }
            return m_instance;
        }
    }

    public Sprite GetSpriteByImgName(string _name)
    {
        return Resources.Load<Sprite>(_name);
    }

    //道具图标, by the items table
    public Sprite GetSpriteOfItemByItemId(int _id)
    {
        return GetSpriteByImgName(items.Instance().getById(_id.ToString(), "items_pic"));
    }
}
