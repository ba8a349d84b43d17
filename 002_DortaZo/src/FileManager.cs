/*
 * Reads and writes comma-separated text files in GB2312 encoding, with a shared instance created
 * on first use. OpenFile returns each line as a list of fields after skipping header lines.
 * OpenFileRow turns the file sideways, so each inner list is a column. OpenFileRowDictionary
 * builds on OpenFileRow and turns those columns into dictionaries keyed by a type row. SaveFile
 * writes rows back joined by commas, and CreateFile opens a new text file, creating its folder
 * first.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class FileManager
{
    private static FileManager instance_;

    public FileManager()
    {
    }

    public static FileManager instance
    {
        get
        {
            // The instance is built on first access of the property, but the public constructor
            // still lets callers make other instances.
            if (instance_ == null)
            {
                instance_ = new FileManager();
            }
            return instance_;
        }
    }

    public List<List<string>> OpenFile(string name, int skipline = 4)
    {
        List<List<string>> result = new List<List<string>>();
        Stream s = new FileStream(name, FileMode.Open);
        StreamReader sr = new StreamReader(s, Encoding.GetEncoding("GB2312")); //GB2312
        string line;
        // These lines are read and thrown away. If the file is shorter than skipline, the main
        // loop sees null at once and the result is empty.
        if (skipline > 0)
        {
            for (int i = 0; i < skipline; i++)
            {
                line = sr.ReadLine();
            }
        }

        while ((line = sr.ReadLine()) != null)
        {
            List<string> list = new List<string>();
            // The line is split on every comma with no quoting, so "a,,b" gives three fields with
            // an empty middle one.
            string[] strs = line.Split(",".ToCharArray());
            for (int i = 0; i < strs.Length; i++)
            {
                list.Add(strs[i]);
            }
            result.Add(list);
        }
        sr.Close();
        return result;
    }

    //-1 == all
    public List<List<string>> OpenFileRow(string fileStr, int num = -1)
    {
        List<List<string>> infos = new List<List<string>>();
        Stream s = new FileStream(fileStr, FileMode.Open);
        //GB2312 UTF8
        StreamReader sr = new StreamReader(s, Encoding.GetEncoding("GB2312"));
        string line;
        int i = 0;

        while ((line = sr.ReadLine()) != null)
        {
            // Only the first num lines are used; later lines are still read but ignored.
            if (num == -1 || i < num)
            {
                i++;
                string[] arrays = line.Split(",".ToCharArray());
                for (int j = 0; j < arrays.Length; j++)
                {
                    List<string> list;
                    // Field j of each line goes into column list j, and a longer line adds new
                    // columns, so columns can differ in length. For example, "a,b" then "c,d,e"
                    // gives [a,c], [b,d], [e].
                    if (infos.Count <= j)
                    {
                        list = new List<string>();
                        infos.Add(list);
                    }
                    else
                    {
                        list = infos[j];
                    }
                    // Each value is trimmed, and a literal backslash-n becomes a real newline.
                    list.Add(arrays[j].Trim().Replace("\\n", "\n"));
                }
            }
        }
        sr.Close();
        return infos;
    }

    public List<Dictionary<string, string>> OpenFileRowDictionary(string fileStr)
    {
        List<Dictionary<string, string>> infos = new List<Dictionary<string, string>>();
        List<List<string>> readInfos = OpenFileRow(fileStr);
        int rowNum = readInfos.Count;
        if (rowNum > 0)
        {
            for (int i = 0; i < rowNum; i++)
            {
                List<string> row = readInfos[i];
                // Each entry is a column, so row[2] comes from the file's third line and row[3]
                // from its fourth. The file needs at least four lines, or indexing fails.
                string key = row[2];
                string typeStr = row[3];

                //A　Add　クライアントで使う
                //C　Common　クライアント/サーバー　共用で使う
                if (string.Equals(key, "A") || string.Equals(key, "C"))
                {
                    // Dictionary j gathers element j of every kept column under that column's type
                    // name, so it matches file line j+1, the first four lines included. A repeated
                    // type name makes Dictionary.Add throw.
                    for (int j = 0; j < row.Count; j++)
                    {
                        Dictionary<string, string> dic;
                        if (infos.Count <= j)
                        {
                            dic = new Dictionary<string, string>();
                            infos.Add(dic);
                        }
                        else
                        {
                            dic = infos[j];
                        }
                        dic.Add(typeStr, row[j]);
                    }
                }
            }
        }
        return infos;
    }

    public void SaveFile(string name, List<List<string>> listInfos)
    {
        Stream s = new FileStream(name, FileMode.Create);
        StreamWriter sw = new StreamWriter(s, Encoding.GetEncoding("GB2312")); //GB2312

        int listCount = listInfos.Count;
        string line = string.Empty;
        // Values are written as they are, so a value holding a comma reads back as two fields.
        for (int i = 0; i < listCount; i++)
        {
            line = string.Empty;
            List<string> list = listInfos[i];
            for (int j = 0; j < list.Count; j++)
            {
                if (j != 0)
                {
                    line += ",";
                }
                line += list[j];
            }
            sw.WriteLine(line);
        }
        sw.Close();
    }

    public StreamWriter CreateFile(string path, string fileName)
    {
        //if the dir does not exist, create
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        // File.CreateText replaces any existing file, and the caller must close the returned
        // writer.
        string fullPath = path + "/" + fileName;
        StreamWriter sw = File.CreateText(fullPath);
        return sw;
    }
}
