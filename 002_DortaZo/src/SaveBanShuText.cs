/*
 * Pressing the IMGUI button concatenates every .cs file under a fixed scripts folder into one
 * output file, which is recreated on each press. GetAll collects a folder's .cs files and then
 * recurses into each subfolder except those named ProtobufNet, logging each subfolder's name as an
 * error. Each file is read as GB2312, has literal backslash-r pairs removed, and is written with a
 * trailing line break.
 */
using UnityEngine;

using System.Collections.Generic;
using System.IO;
using System.Text;

public class SaveBanShuText : MonoBehaviour
{
    void OnGUI()
    {
        if (GUILayout.Button("aaaaaa"))
        {
            DirectoryInfo dirInfo = new DirectoryInfo("E:\\CroodsWar\\CroodsWar\\Assets\\Scripts");
            List<FileInfo> fileInfoList = GetAll(dirInfo);

            // 创建一个名称为mystrm的流
            Stream mystrm = new FileStream("E:\\BanShu.text", FileMode.Create);

            // 创建一个写入流,并将其基础流设置为刚刚创建的mystrm
            StreamWriter sw = new StreamWriter(mystrm, System.Text.Encoding.GetEncoding("GB2312"));
            foreach (var item in fileInfoList)
            {
                string fileFullName = item.DirectoryName + "/" + item.Name;
                Stream fileStream = new FileStream(fileFullName, FileMode.Open);

                StreamReader sr = new StreamReader(fileStream, System.Text.Encoding.GetEncoding("GB2312"));

                sw.WriteLine(sr.ReadToEnd().Replace("\\r", string.Empty));
                sr.Close();
            }
            sw.Close();
        }
    }

    private List<FileInfo> GetAll(DirectoryInfo dir)
    {
        List<FileInfo> fileInfoList = new List<FileInfo>();
        FileInfo[] fis = dir.GetFiles();
        foreach (FileInfo fi in fis)
        {
            if (fi.Name.EndsWith(".cs"))
            {
                fileInfoList.Add(fi);
            }
        }
        DirectoryInfo[] dirInfoList = dir.GetDirectories();
        foreach (DirectoryInfo di in dirInfoList)
        {
            
            Debug.LogError(di.Name);
            // Only this exact name is skipped, at any depth.
            if (di.Name != "ProtobufNet")
            {
                fileInfoList.AddRange(GetAll(di));
            }
        }
        return fileInfoList;
    }
}
