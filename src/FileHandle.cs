/*
 * Writes and reads plain text files through one shared FileHandle, and every path is the directory
 * and the file name joined with "//". CreateFile and CreateFilePVP overwrite a file with two
 * header lines. CreateOrWriteFile and WriteFile add one line to the end per call, and WriteFile
 * joins its fields with "#" so that rows line up with the "#"-separated headers. LoadFile returns
 * only the first line of a file, or "error" when the file is missing.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class FileHandle
{

    private static FileHandle m_FileHandle;

    /// <summary>
    /// Creates the instance lazily on the first call, with no lock around the null check.
    /// </summary>
    public static FileHandle Getinstance()
    {
        if (m_FileHandle == null)
            m_FileHandle = new FileHandle();
        return m_FileHandle;
    }
    public void CreateOrWriteFile(string path, string name, string info)
    {
        StreamWriter sw;
        // Whether the file exists decides between create and append, so the first call makes the
        // file and later calls add lines after the existing text.
        FileInfo file = new FileInfo(path + "//" + name);
        if (!file.Exists)
        {
            //如果此文件不存在则创建
            sw = file.CreateText();
        }
        else
        {
            //如果此文件存在则打开
            sw = file.AppendText();
        }
        //以行的形式写入信息
        sw.WriteLine(info);
        //关闭流
        sw.Close();
        //销毁流
        sw.Dispose();
    }
    //创建文件
    //string path:存储的目录    string name:创建文件的名字
    public void CreateFile(string path, string name, string head1, string head2)
    {
        // FileMode.Create truncates an existing file, so any earlier rows are lost and the file
        // holds only the two header lines.
        FileStream fs = new FileStream(path + "//" + name, FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        sw.WriteLine(head1);
        sw.WriteLine(head2);
        sw.Flush();
        sw.Close();
        fs.Close();
    }

    public void CreateFilePVP(string path, string name)
    {
        FileStream fs = new FileStream(path + "//" + name, FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        // The two header rows name the same thirteen "#"-separated columns, one row in each
        // language, and rows appended later through WriteFile are laid out in this column order.
        string head1 = "关卡数#序号#关卡#波数#上一波敌人剩余数量#刷新延时（秒）#出生点#攻击位置#掉落id#敌人ID#郑营#手雷数量#RPG数量";
        string head2 = "level_ID#ID#level#wave#enemy_number#spawn_delay#spawn_pos#attack_pos#drop_id_old#enemy_ID#enemy_team#grenade_count#rpg_count";
        sw.WriteLine(head1);
        sw.WriteLine(head2);
        sw.Flush();
        sw.Close();
        fs.Close();
    }


    public void WriteFile(string path, string name, string[] info)
    {
        StreamWriter sw;
        // AppendText opens the file for appending and creates it when it is absent, so no
        // existence check is needed here.
        FileInfo file = new FileInfo(path + "//" + name);
        //如果此文件存在则打开
        sw = file.AppendText();
        //以行的形式写入信息
        string line = string.Empty;
        // Puts "#" after every field but the last, so {"1","2","3"} becomes "1#2#3"; an empty
        // array writes an empty line.
        for (int i = 0; i < info.Length; i++)
        {
            if (i < info.Length - 1)
            {
                line = line + info[i] + "#";
            }
            else
            {
                line += info[i];
            }
        }

        sw.WriteLine(line);
        sw.Flush();
        //关闭流
        sw.Close();
        //销毁流
        sw.Dispose();
    }

    //删除指定文件
    //string path:文件所在的目录       string name:要删除的文件的名字
    private void DeleteFile(string path, string name)
    {
        File.Delete(path + "//" + name);
    }

    //读文件
    //path is the file presentation
    //name is the file name
    private string LoadFile(string path, string name)
    {
        FileInfo file = new FileInfo(path + "//" + name);

        if (!file.Exists)
        {
            // A missing file yields the literal string "error" instead of null, so callers have to
            // compare against that text.
            return "error";
        }

        StreamReader sr = null;

        sr = File.OpenText(path + "//" + name);
        string info;
        // The loop breaks after the first ReadLine, so info holds the first line, or null when the
        // file is empty.
        while ((info = sr.ReadLine()) != null)
        {

            break;
        }

        sr.Close();
        sr.Dispose();

        return info;
    }
}
