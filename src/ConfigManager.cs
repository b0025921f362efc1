using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads config tables from Resources/config and keeps each one until Clear.
/// </summary>
public class ConfigManager
{
    private static Dictionary<string, CSVReader> m_tables = new Dictionary<string, CSVReader>();

    public static CSVReader GetCsvData(string name)
    {
        CSVReader table;
        if (!m_tables.TryGetValue(name, out table))
        {
            TextAsset text = Resources.Load<TextAsset>("config/" + name);
            table = new CSVReader(name, text.text);
            m_tables[name] = table;
        }
        return table;
    }

    public static void Clear()
    {
        m_tables.Clear();
    }
}
