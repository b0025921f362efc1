using System.Collections.Generic;

/// <summary>
/// A config table: fields split by '#', lines by CRLF. Line 1 holds the descriptions, line 2 the
/// column names, then one row per line whose first field is the row id. Rows are read by their
/// 0-based index or by their id; a missing row or column reads "-1".
/// </summary>
public class CSVReader
{
    private Dictionary<string, int> m_columns = new Dictionary<string, int>();
    private List<string[]> m_rows = new List<string[]>();
    private Dictionary<string, int> m_ids = new Dictionary<string, int>();

    public CSVReader(string name, string content)
    {
        string[] lines = content.Replace("\r\n", "\n").Split('\n');
        if (lines.Length < 2)
        {
            return;
        }
        string[] names = lines[1].Split('#');
        for (int i = 0; i < names.Length; i++)
        {
            m_columns[names[i].Trim()] = i;
        }
        for (int i = 2; i < lines.Length; i++)
        {
            if (lines[i].Length == 0)
            {
                continue;
            }
            string[] row = lines[i].Split('#');
            m_ids[row[0]] = m_rows.Count;
            m_rows.Add(row);
        }
    }

    //数据行数
    public int num()
    {
        return m_rows.Count;
    }

    public string get(int index, string column)
    {
        int col;
        if (index < 0 || index >= m_rows.Count || !m_columns.TryGetValue(column, out col) || col >= m_rows[index].Length)
        {
            return "-1";
        }
        return m_rows[index][col];
    }

    public int getInt(int index, string column)
    {
        return ToInt(get(index, column));
    }

    public float getFloat(int index, string column)
    {
        return ToFloat(get(index, column));
    }

    public string getById(string id, string column)
    {
        int index;
        return m_ids.TryGetValue(id, out index) ? get(index, column) : "-1";
    }

    public int getIntById(string id, string column)
    {
        return ToInt(getById(id, column));
    }

    public float getFloatById(string id, string column)
    {
        return ToFloat(getById(id, column));
    }

    static int ToInt(string value)
    {
        int v;
        return int.TryParse(value, out v) ? v : (int)ToFloat(value);
    }

    static float ToFloat(string value)
    {
        float v;
        float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v);
        return v;
    }
}
