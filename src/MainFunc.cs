using UnityEngine;

/// <summary>
/// The main screen's menus.
/// </summary>
public class MainFunc
{
    public static GameObject m_adventureMenu;
    public static GameObject m_currentMenu;
}
