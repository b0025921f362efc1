/*
 * Makes random display names for rank lists by joining one random first part and one random last
 * part. Each call builds a new StringBuilder.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// The rank lists' players and their names.
/// </summary>
public class RankManager
{
    private static RankManager m_instance;

    public static RankManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RankManager();
            }
            return m_instance;
        }
    }

    private string[] m_firstNames = { "疾风", "暗影", "烈焰", "雷霆", "孤狼", "铁血" };
    private string[] m_lastNames = { "狙击手", "突击兵", "指挥官", "游侠", "战士", "猎人" };

    //随机名字
    public StringBuilder ComposeName()
    {
        StringBuilder name = new StringBuilder();
        // With int bounds, Random.Range excludes the max, so each index runs from 0 to 5. Two
        // lists of six give 36 possible names.
        name.Append(m_firstNames[Random.Range(0, m_firstNames.Length)]);
        name.Append(m_lastNames[Random.Range(0, m_lastNames.Length)]);
        return name;
    }
}
