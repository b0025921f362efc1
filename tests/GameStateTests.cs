using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

public class GameStateTests : EngineTest
{
    [Fact]
    public void G7_FileHandleWritesHeadersAndRows()
    {
        FileHandle files = FileHandle.Getinstance();
        files.CreateOrWriteFile(m_folder, "log.txt", "first");
        files.CreateOrWriteFile(m_folder, "log.txt", "second");
        Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(Path.Combine(m_folder, "log.txt")));

        files.CreateFilePVP(m_folder, "match.txt");
        files.WriteFile(m_folder, "match.txt", new[] { "1_1", "1", "1" });
        string[] lines = File.ReadAllLines(Path.Combine(m_folder, "match.txt"));
        Assert.Equal(13, lines[1].Split('#').Length);
        Assert.StartsWith("level_ID#ID#", lines[1]);
        Assert.Equal("1_1#1#1", lines[2]);

        files.CreateFile(m_folder, "match.txt", "a#b", "A#B");
        Assert.Equal(new[] { "a#b", "A#B" }, File.ReadAllLines(Path.Combine(m_folder, "match.txt")));
    }

    [Fact]
    public void G9_ObjectConfigsExportUnderTheManagersHeaders()
    {
        ObjectConfigManager[] seen = Enumerable.Range(0, 8).AsParallel().Select(i => ObjectConfigManager.Instance).ToArray();
        Assert.All(seen, m => Assert.Same(seen[0], m));
        ObjectConfigManager manager = seen[0];
        manager.ObjConfigs.Clear();
        manager.ObjConfigs.Add(new ObjectConfig { ID = 1, scene = "Assets/tu_scene/level_1.unity", ObjID = 2, BuffID = 3, name = "box" });
        manager.Condition = ObjectConfigManager.WindowCondition.Loaded;

        FileHandle.Getinstance().CreateFile(m_folder, "ObjectConfigData.txt", manager.HeadLine1, manager.HeadLine2);
        foreach (ObjectConfig c in manager.ObjConfigs)
            FileHandle.Getinstance().WriteFile(m_folder, "ObjectConfigData.txt", new[] { c.ID.ToString(), c.scene, c.ObjID.ToString(), c.BuffID.ToString(), c.name, "0", "0", "0", "0", "0", "0" });
        string[] lines = File.ReadAllLines(Path.Combine(m_folder, "ObjectConfigData.txt"));
        Assert.Equal(lines[0].Split('#').Length, lines[1].Split('#').Length);
        Assert.Equal(lines[1].Split('#').Length, lines[2].Split('#').Length);
        Assert.Equal(ObjectConfigManager.WindowCondition.Loaded, ObjectConfigManager.Instance.Condition);
    }
}
