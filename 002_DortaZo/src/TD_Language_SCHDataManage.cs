/*
 * Loads a language table prefab and indexes its rows by Id in a static dictionary for
 * GetTD_Language_SCHData. Instance always picks the simplified-Chinese prefab, InstanceLanguage
 * picks one from the current LanguageType, and both call Show right after loading. ChangeLanguage
 * drops the object and the index so that the next access loads again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TD_Language_SCHDataManage : DataManageBase
{

    
    private const string SCHPath = "TD_Language_SCHDataManagePrefab";
    private const string TCHPath = "TD_Language_TCHDataManagePrefab";
    private const string ENPath = "TD_Language_ENDataManagePrefab";

    //单例引用
    private static TD_Language_SCHDataManage instance;
    
    //数据集合
    public List<TD_Language_SCHData> TD_Language_SCHDataList = new List<TD_Language_SCHData>();
    public int Count;

    //附属数据集合
    private static Dictionary<string,TD_Language_SCHData> TD_Language_SCHDatasDictionary = new Dictionary<string, TD_Language_SCHData>();

    private static void InitData()
    {

    }

    /// <summary>
    /// A repeated key makes Dictionary.Add throw; the catch logs the key and value and keeps the
    /// existing entry.
    /// </summary>
    private static void Add(string key, string value)
    {
  
        try
        {
            TD_Language_SCHDatasDictionary.Add(key, new TD_Language_SCHData() { Id = key, Content = value });
        }
        catch (Exception exc)
        {
            Debug.LogError("[Error]TD_Language_SCHDataManage::Add(string,string) Key exists! Key = " + key + " value = " + value + "\n" + exc.ToString());
        }
    }

    /// <summary>
    /// Loads from SCHPath whatever the current language, and only when no instance exists yet; if
    /// InstanceLanguage loaded first, this returns that object.
    /// </summary>
    public static TD_Language_SCHDataManage Instance
    {
        get
        {
            if (instance == null)
            {
                GameTools.LoadPrefab("Prefab/DataManage/" + SCHPath, SCHPath, ref instance, true);
                Show();
            }

            return instance;
        }
    }

    public List<TD_Language_SCHData> List
    {
        get
        {
            return TD_Language_SCHDataList;
        }
        set
        {
            TD_Language_SCHDataList = value;
        }
    }
    public TD_Language_SCHData GetTD_Language_SCHData(string id)
    {
        if (TD_Language_SCHDatasDictionary.ContainsKey(id))
        {
            return TD_Language_SCHDatasDictionary[id];
        }
        else
        {
            GameLog.Log(GameLog.GameLogType.Error, "TD_Language_SCHDataManage::GetTD_Language_SCHData() data not exist id=" + id);
            return null;
        }
    }


    private static void Show()
    {
         // Indexing runs only while the dictionary is empty, so a later call adds nothing; for
         // duplicate Ids the first row is kept and the rest are logged.
         if (TD_Language_SCHDatasDictionary.Count <= 0)
         { 
            foreach (TD_Language_SCHData data in instance.TD_Language_SCHDataList)
            {
                if (TD_Language_SCHDatasDictionary.ContainsKey(data.Id))
                {
                    Debug.LogError("same key = "+data.Id);
                }
                else
                {
                    TD_Language_SCHDatasDictionary.Add(data.Id, data);
                }
            }
            InitData();
         }
    }

    private static string Path
    {
        get
        {
            string result = string.Empty;
           
            // Any language other than the three listed falls back to the simplified-Chinese
            // prefab.
            switch (SingletonMonoBehaviour<LocalizationManage>.Instance.LanguageType)
			{
                case LanguageTypeName.SimpleChinese:
                    result = SCHPath;
                    break;
                case LanguageTypeName.TraditionalChinese:
                    result = TCHPath;
                    break;
                case LanguageTypeName.English:
                    result = ENPath;
                    break;
                default:
                    result = SCHPath;
                    break;

			}
            return result;
        }
    }
    /// <summary>
    /// Reloads only after ChangeLanguage has cleared instance; while an instance exists, a language
    /// switch alone does not change which table is returned.
    /// </summary>
    public static TD_Language_SCHDataManage InstanceLanguage
    {
        get
        {
            if (instance == null)
            {
                GameTools.LoadPrefab("Prefab/DataManage/" + Path, Path, ref instance, true);
                Show();
            }

            return instance;
        }
    }

    public static void ChangeLanguage()
    {

        // instance must already exist here. Clearing the static dictionary is what lets the next
        // Show rebuild it, since Show skips a non-empty dictionary.
        Destroy(instance.gameObject);
        instance = null;
        TD_Language_SCHDatasDictionary.Clear();
        
    }
}
