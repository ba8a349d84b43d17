/*
 * Builds a prefab resource path by appending the enum member name of a DataConfigName value to the
 * shared "Prefab/DataManage/" prefix.
 */
using UnityEngine;
using System;

//所有数据管理类的配置
public class DataConfig : Singleton<DataConfig>
{
    public const string Path = "Prefab/DataManage/";
    public DataConfig() : base()
    {
    }

    public static string GetPathName(DataConfigName name)
    {
        return Path + Enum.GetName(typeof(DataConfigName), name);
    }
}
