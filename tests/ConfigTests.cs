/*
 * Checks that configuration readers and table-driven settings produce the expected values.
 * CSVReader parses inline table text and answers lookups by row index or id. A per-table reader is
 * cached by ConfigManager until it is cleared. FunctionSwitch exposes build values, CustomText and
 * CustomImage switch content with GameDefine.GAME_LANGUAGE, and DestructableManager builds a
 * level's barriers from its rows. Each test starts from the reset engine world set up by the
 * EngineTest base.
 */
using UnityEngine;
using Xunit;

public class ConfigTests : EngineTest
{
    [Fact]
    public void CsvReaderReadsRowsByIndexAndById()
    {
        // The first row is a description and the second names the columns. Cells split on '#', and
        // both CRLF and bare LF end a row, so the text yields two data rows.
        var table = new CSVReader("t", "desc#desc\r\nid#value\r\n1_1#5\n1_2#2.5\r\n");
        Assert.Equal(2, table.num());
        Assert.Equal("1_2", table.get(1, "id"));
        Assert.Equal(5, table.getIntById("1_1", "value"));
        Assert.Equal(2.5f, table.getFloat(1, "value"));
        // getInt on the cell 2.5 gives 2, while getFloat on the same cell keeps 2.5.
        Assert.Equal(2, table.getInt(1, "value"));
        // Every miss, whether an unknown id, a row index past the end or an unknown column, gives
        // "-1" as text or -1 as an int instead of throwing.
        Assert.Equal("-1", table.getById("1", "value"));
        Assert.Equal("-1", table.get(2, "value"));
        Assert.Equal(-1, table.getIntById("1_1", "missing"));
        // level.Instance() returns the reader ConfigManager caches under "level". Clear drops that
        // cache, so the next call builds a new reader.
        CSVReader before = level.Instance();
        Assert.Same(before, ConfigManager.GetCsvData("level"));
        ConfigManager.Clear();
        Assert.NotSame(before, level.Instance());
    }

    [Fact]
    public void G5_FunctionSwitchReadsTheBuildAndGameConfig()
    {
        Assert.Equal("1.0.0", FunctionSwitch.VERSION);
        Assert.True(FunctionSwitch.m_isGuide);
        Assert.Equal(1, FunctionSwitch.SDK);
        Assert.Equal("Android", FunctionSwitch.PLATFORM);
    }

    [Fact]
    public void G6_CustomTextAndImageFollowTheGameLanguage()
    {
        var go = new GameObject("label");
        CustomText text = go.AddComponent<CustomText>();
        CustomImage image = go.AddComponent<CustomImage>();
        text.m_TextID = "1";
        image.m_ImageID = "2";
        UnityHost.Step();
        // Language 0 shows row 1's default text. Switching GAME_LANGUAGE needs an explicit
        // UpdateContent call before the components change, and an unknown text id shows "-1".
        Assert.Equal("取消", text.text);
        try
        {
            GameDefine.GAME_LANGUAGE = 1;
            text.UpdateContent();
            image.UpdateContent();
            Assert.Equal("Cancel", text.text);
            Assert.Equal("BaseUI/title_logo_en", image.m_ImageName);
            text.m_TextID = "999";
            text.UpdateContent();
            Assert.Equal("-1", text.text);
        }
        finally { GameDefine.GAME_LANGUAGE = 0; }
    }

    [Fact]
    public void B17_DestructableManagerPlacesTheLevelsBarriers()
    {
        Application.LoadLevel("level_1");
        UnityHost.Step();
        var root = new GameObject("barriers");
        root.transform.position = new Vector3(100, 0, 0);
        root.AddComponent<DestructableManager>();
        // Four barriers are created as children of the root. The second is Barrel1 and takes its
        // world position, yaw and SceneObjConfig ids from its row, independent of the root's own
        // offset at x 100.
        Assert.Equal(4, root.transform.childCount);
        Transform second = root.transform.GetChild(1);
        Assert.Equal("Barrel1(Clone)", second.name);
        Assert.Equal(new Vector3(15, 0, 6.4f), second.position);
        Assert.Equal(45f, second.eulerAngles.y, 3);
        Assert.Equal(2, second.GetComponent<SceneObjConfig>().SceneObjID);
        Assert.Equal(1, second.GetComponent<SceneObjConfig>().BuffID);
        Assert.Equal("Box1(Clone)", root.transform.GetChild(2).name);
    }
}
