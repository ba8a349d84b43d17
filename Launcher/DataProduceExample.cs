using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The Launcher's `produce NAME COLUMN:TYPE...` (TYPE a DataTypeName less "_Type": Int, String,
/// Float, Bool, Vector2, Vector3, StringArea): the editor's part of DataProduce, whose inspector
/// button called CreateCodeFile(). The files land under Application.dataPath/Scripts/Data/NAME.
/// </summary>
public static class DataProduceExample
{
    public static void Run(string table, string columns)
    {
        DataProduce produce = new GameObject("DataProduce").AddComponent<DataProduce>();
        produce.DataName = table;
        foreach (string column in columns.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] pair = column.Split(':');
            DataTypeName type = (DataTypeName)Enum.Parse(typeof(DataTypeName), pair[1] + "_Type", true);
            produce.List.Add(new DataStruct { DataName = pair[0], Note = pair[0], Type = type });
        }
        produce.CreateCodeFile();
        foreach (string file in Directory.GetFiles(Path.Combine(Application.dataPath, "Scripts/Data", table), "*.cs", SearchOption.AllDirectories))
        {
            Console.WriteLine(file);
        }
        UnityEngine.Object.Destroy(produce.gameObject);
    }
}
