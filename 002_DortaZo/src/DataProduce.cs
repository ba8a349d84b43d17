/*
 * Generates C# source for a data table from the field list in DataStructList and writes it under
 * the project's Assets folder. CreateCodeFile first derives three class names from DataName. It
 * then creates the folders and writes five files in turn: the data class with its enums, the
 * manager class, its CSV import and export parts, and a custom inspector in an Editor subfolder.
 * The generated pieces rely on each other. The inspector's buttons call the manager's Import and
 * Export, the manager's list holds data objects, and the first entry of DataStructList becomes the
 * lookup key throughout. Each DataStruct writes its own per-field lines through TypeExport,
 * TypeImport, TypeInit and TypeGUI.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class DataProduce : DataManageBase
{
	/// <summary>
	/// This path is relative to Application.dataPath, so with DataName "Item" the scripts go to
	/// Assets/Scripts/Data/Item.
	/// </summary>
	private const string ScriptPath = "Scripts/Data/";
	/// <summary>
	/// This is appended to the script folder. Unity builds scripts under a folder named Editor only
	/// for the editor, which the generated inspector needs because it uses UnityEditor.
	/// </summary>
	private const string EditPath = "/Editor";
	/// <summary>
	/// Every generated class name starts with this prefix: DataName "Item" yields TD_ItemData,
	/// TD_ItemDataManage and TD_ItemDataManageEditor.
	/// </summary>
	private const string NamespacePrefix = "TD_";

	public int Count;
	/// <summary>
	/// CreateCodeFile and CreatePrefabFile set these three names. Every writer method reads them,
	/// so they must be set before any writer runs.
	/// </summary>
	private string DataClassName;
	private string DataManageClassName;
	private string EditorClassName;
	/// <summary>
	/// The table name goes into the folder path and into all three class names, so it must be
	/// usable as part of an identifier.
	/// </summary>
	public string DataName = "DataManage";
	/// <summary>
	/// The order of this list sets the order of fields, CSV columns and inspector rows. The entry
	/// at index 0 is the key used for dictionary lookup, for filtering rows on import and for
	/// foldout labels.
	/// </summary>
	public List<DataStruct> DataStructList = new List<DataStruct>();

	public List<DataStruct> List
	{
		get
		{
			return DataStructList;
		}
		set
		{
			DataStructList = value;
		}
	}

	/// <summary>
	/// The names are set first because every writer reads them, and CreateDirectory runs before the
	/// writers so both folders exist when files are created in them. Each writer closes its own
	/// StreamWriter before the next one starts.
	/// </summary>
	public void CreateCodeFile()
	{
		DataClassName = NamespacePrefix + DataName + "Data";
		DataManageClassName = NamespacePrefix + DataName + "DataManage";
		EditorClassName = DataManageClassName + "Editor";
		CreateDirectory();
		CreateDataFile();
		CreateDataManageFile();
		CreateDataManageFileImport();
		CreateDataManageFileExport();
		CreateEditFile();
	}

	public void CreatePrefabFile()
	{
		DataClassName = NamespacePrefix + DataName + "Data";
		DataManageClassName = NamespacePrefix + DataName + "DataManage";
		EditorClassName = DataManageClassName + "Editor";
		CreatePrefab();
	}

	private void CreateDirectory()
	{
		// Path.Combine adds the separator after dataPath. The editor folder is then joined by
		// plain concatenation, since EditPath already starts with a slash.
		string scriptDir = Path.Combine(Application.dataPath, ScriptPath + DataName);
		string editorDir = scriptDir + EditPath;
		// Folders that already exist are left alone, so running generation again reuses them.
		if(!Directory.Exists(scriptDir))
		{
			Directory.CreateDirectory(scriptDir);
		}
		if(!Directory.Exists(editorDir))
		{
			Directory.CreateDirectory(editorDir);
		}
	}

	/// <summary>
	/// Enum declarations are written first, at file scope, so that fields whose TypeStr names one
	/// of these enums resolve. Each enum field gets its own declaration, named by its TypeStr.
	/// </summary>
	private void CreateDataFile()
	{
		string scriptDir = Path.Combine(Application.dataPath, ScriptPath + DataName);
		StreamWriter writer = FileManager.instance.CreateFile(scriptDir, DataClassName + ".cs");
		writer.WriteLine("using UnityEngine;");
		writer.WriteLine("using System.Collections;");
		writer.WriteLine(string.Empty);

		//enums used by the fields
		foreach(DataStruct data in DataStructList)
		{
			if(data.Type != DataTypeName.Enum_Type)
			{
				continue;
			}
			writer.WriteLine("public enum " + data.TypeStr);
			writer.WriteLine("{");
			// The loop writes EnumNum members from DataEnums, so EnumNum must not exceed the
			// length of DataEnums. Members Red=0 and Blue=1 come out as "Red = 0," and "Blue = 1",
			// with no trailing comma after the last one.
			for(int n = 0; n < data.EnumNum; n++)
			{
				string enumLine = "\t" + data.DataEnums[n].EnumName + " = " + data.DataEnums[n].EnumID;
				if(n < data.EnumNum - 1)
				{
					enumLine += ",";
				}
				writer.WriteLine(enumLine);
			}
			writer.WriteLine("}");
			writer.WriteLine(string.Empty);
		}

		writer.WriteLine("[System.Serializable]");
		writer.WriteLine("public partial class " + DataClassName);
		writer.WriteLine("{");
		// ShowPosition holds the item's foldout state in the generated inspector. It is hidden
		// from the default inspector but stays with the item and is copied by Clone.
		writer.WriteLine("\t[HideInInspector]");
		writer.WriteLine("\t//UNITY3D Inspector USE");
		writer.WriteLine("\tpublic bool ShowPosition;");
		writer.WriteLine(string.Empty);

		//fields
		foreach(DataStruct data in DataStructList)
		{
			writer.WriteLine("\t/// <summary>");
			writer.WriteLine("\t/// " + data.Note);
			writer.WriteLine("\t/// </summary>");
			writer.WriteLine("\tpublic " + data.TypeStr + " " + data.DataName + ";");
			writer.WriteLine(string.Empty);
		}

		writer.WriteLine(string.Empty);
		// Clone copies field by field with plain assignment. Struct fields such as Vector3 are
		// copied, while any reference-typed field is shared with the original. The inspector uses
		// Clone to seed new and inserted rows.
		writer.WriteLine("\tpublic " + DataClassName + " Clone()");
		writer.WriteLine("\t{");
		writer.WriteLine("\t\t" + DataClassName + " copy = new " + DataClassName + "();");
		writer.WriteLine("\t\tcopy.ShowPosition = ShowPosition;");
		foreach(DataStruct data in DataStructList)
		{
			writer.WriteLine("\t\tcopy." + data.DataName + " = " + data.DataName + ";");
		}
		writer.WriteLine("\t\treturn copy;");
		writer.WriteLine("\t}");
		writer.WriteLine("}");
		writer.Close();
	}

	/// <summary>
	/// The manager class is a DataManageBase subclass that holds the list of data items. Its Count
	/// field sits beside the list and is the item count used by the inspector and by the export
	/// loop.
	/// </summary>
	private void CreateDataManageFile()
	{
		string scriptDir = Path.Combine(Application.dataPath, ScriptPath + DataName);
		StreamWriter writer = FileManager.instance.CreateFile(scriptDir, DataManageClassName + ".cs");
		writer.WriteLine("using UnityEngine;");
		writer.WriteLine("using System.Collections;");
		writer.WriteLine("using System.Collections.Generic;");
		writer.WriteLine(string.Empty);
		writer.WriteLine("public partial class " + DataManageClassName + " : DataManageBase");
		writer.WriteLine("{");
		writer.WriteLine("\tprivate static " + DataManageClassName + " instance;");
		writer.WriteLine("\tpublic int Count = 0;");
		writer.WriteLine("\tpublic List<" + DataClassName + "> " + DataClassName + "List = new List<" + DataClassName + ">();");
		// With no fields there is no key type, so the manager gets only the list, Count and the List
		// property, and no Instance or lookup.
		if(DataStructList.Count > 0)
		{
			//the first field is the lookup key
			DataStruct key = DataStructList[0];
			// The dictionary is static, so all manager objects of this type share it. It is keyed
			// by the first field's type.
			writer.WriteLine("\tprivate static Dictionary<" + key.TypeStr + ", " + DataClassName + "> " + DataClassName + "sDictionary = new Dictionary<" + key.TypeStr + ", " + DataClassName + ">();");
			writer.WriteLine("\tpublic static " + DataManageClassName + " Instance");
			writer.WriteLine("\t{");
			writer.WriteLine("\t\tget");
			writer.WriteLine("\t\t{");
			// On first use, instance is passed by ref to GameTools.LoadPrefab with the path
			// Prefab/DataManage/<manager class>Prefab. Show then fills the dictionary from the
			// loaded list, and later calls return the stored instance.
			writer.WriteLine("\t\t\tif(" + DataManageClassName + ".instance == null)");
			writer.WriteLine("\t\t\t{");
			writer.WriteLine("\t\t\t\tGameTools.LoadPrefab<" + DataManageClassName + ">(\"Prefab/DataManage/" + DataManageClassName + "Prefab\", \"" + DataManageClassName + "Prefab\", ref instance);");
			writer.WriteLine("\t\t\t\tShow();");
			writer.WriteLine("\t\t\t}");
			writer.WriteLine("\t\t\treturn " + DataManageClassName + ".instance;");
			writer.WriteLine("\t\t}");
			writer.WriteLine("\t}");
			writer.WriteLine(string.Empty);
			WriteListProperty(writer);
			writer.WriteLine(string.Empty);
			// Lookup goes only through the dictionary that Show fills, so it finds nothing until
			// Instance has been read at least once. A missing id logs the class, the method and
			// the id, then returns null.
			writer.WriteLine("\tpublic " + DataClassName + " Get" + DataClassName + "(" + key.TypeStr + " id)");
			writer.WriteLine("\t{");
			writer.WriteLine("\t\tif(" + DataClassName + "sDictionary.ContainsKey(id))");
			writer.WriteLine("\t\t{");
			writer.WriteLine("\t\t\treturn (" + DataClassName + ")" + DataClassName + "sDictionary[id];");
			writer.WriteLine("\t\t}");
			writer.WriteLine("\t\telse");
			writer.WriteLine("\t\t{");
			writer.WriteLine("\t\t\tGameLog.Log(GameLog.GameLogType.Data, \"" + DataManageClassName + "::Get" + DataClassName + "() data not exist id=\" + id);");
			writer.WriteLine("\t\t\treturn null;");
			writer.WriteLine("\t\t}");
			writer.WriteLine("\t}");
			writer.WriteLine(string.Empty);
			writer.WriteLine("\tprivate static void Show()");
			writer.WriteLine("\t{");
			// Show fills the dictionary only when it is empty, so it is built once and later edits
			// to the list do not reach it. Dictionary.Add throws if two items share a key value.
			writer.WriteLine("\t\tif(" + DataClassName + "sDictionary.Count <= 0)");
			writer.WriteLine("\t\t{");
			writer.WriteLine("\t\t\tforeach(" + DataClassName + " data in " + DataManageClassName + ".instance." + DataClassName + "List)");
			writer.WriteLine("\t\t\t{");
			writer.WriteLine("\t\t\t\t" + DataClassName + "sDictionary.Add(data." + key.DataName + ", data);");
			writer.WriteLine("\t\t\t}");
			writer.WriteLine("\t\t}");
			writer.WriteLine("\t}");
		}
		else
		{
			WriteListProperty(writer);
		}
		writer.WriteLine("}");
		writer.Close();
	}

	/// <summary>
	/// This emits the public List property over the &lt;data class&gt;List field. The generated
	/// import, export and inspector code all go through this property rather than the field.
	/// </summary>
	private void WriteListProperty(StreamWriter writer)
	{
		writer.WriteLine("\tpublic List<" + DataClassName + "> List");
		writer.WriteLine("\t{");
		writer.WriteLine("\t\tget");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\treturn " + DataClassName + "List;");
		writer.WriteLine("\t\t}");
		writer.WriteLine("\t\tset");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\t" + DataClassName + "List = value;");
		writer.WriteLine("\t\t}");
		writer.WriteLine("\t}");
	}

	/// <summary>
	/// The editor-only Export override goes into its own partial file. The CSV it builds starts
	/// with four header rows: field notes, type strings, a "C" per column and field names. One row
	/// per item follows, and the result is passed to FileManager.SaveFile.
	/// </summary>
	private void CreateDataManageFileExport()
	{
		string scriptDir = Path.Combine(Application.dataPath, ScriptPath + DataName);
		StreamWriter writer = FileManager.instance.CreateFile(scriptDir, DataManageClassName + "_Export.cs");
		writer.WriteLine("using UnityEngine;");
		// UnityEditor is imported only under UNITY_EDITOR so the partial class still compiles in
		// player builds, where Export is left out as well.
		writer.WriteLine("#if UNITY_EDITOR");
		writer.WriteLine("using UnityEditor;");
		writer.WriteLine("#endif");
		writer.WriteLine("using System.Collections;");
		writer.WriteLine("using System.Collections.Generic;");
		writer.WriteLine(string.Empty);
		writer.WriteLine("public partial class " + DataManageClassName);
		writer.WriteLine("{");
		writer.WriteLine("#if UNITY_EDITOR");
		writer.WriteLine("\tpublic override void Export(string fileStr)");
		writer.WriteLine("\t{");
		writer.WriteLine("\t\tList<List<string>> listInfos = new List<List<string>>();");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t//add titles");
		writer.WriteLine("\t\tList<string> rowTitle = new List<string>();");
		foreach(DataStruct data in DataStructList)
		{
			writer.WriteLine("\t\trowTitle.Add(\"" + data.Note + "\");");
		}
		writer.WriteLine("\t\tlistInfos.Add(rowTitle);");
		writer.WriteLine(string.Empty);

		writer.WriteLine("\t\tList<string> rowType = new List<string>();");
		foreach(DataStruct data in DataStructList)
		{
			// The types listed here write TypeStr unchanged. An enum field writes its members
			// instead, so A=0 and B=1 become enum{A=0;B=1}, with Trim removing spaces around the
			// names.
			switch(data.Type)
			{
			case DataTypeName.Int_Type:
			case DataTypeName.String_Type:
			case DataTypeName.Float_Type:
			case DataTypeName.Bool_Type:
			case DataTypeName.Vector2_Type:
			case DataTypeName.Vector3_Type:
			case DataTypeName.StringArea_Type:
				writer.WriteLine("\t\trowType.Add(\"" + data.TypeStr + "\");");
				break;
			case DataTypeName.Enum_Type:
				string enumStr = "enum{";
				for(int n = 0; n < data.EnumNum; n++)
				{
					enumStr = enumStr + data.DataEnums[n].EnumName.Trim() + "=" + data.DataEnums[n].EnumID.ToString();
					if(n != data.EnumNum - 1)
					{
						enumStr += ";";
					}
				}
				enumStr += "}";
				writer.WriteLine("\t\trowType.Add(\"" + enumStr + "\");");
				break;
			}
		}
		writer.WriteLine("\t\tlistInfos.Add(rowType);");
		writer.WriteLine(string.Empty);

		writer.WriteLine("\t\tList<string> rowCSType = new List<string>();");
		for(int n = 0; n < DataStructList.Count; n++)
		{
			// One "C" is written per field, so this row is as wide as the other header rows.
			writer.WriteLine("\t\trowCSType.Add(\"C\");");
		}
		writer.WriteLine("\t\tlistInfos.Add(rowCSType);");
		writer.WriteLine(string.Empty);

		writer.WriteLine("\t\tList<string> rowName = new List<string>();");
		foreach(DataStruct data in DataStructList)
		{
			writer.WriteLine("\t\trowName.Add(\"" + data.DataName + "\");");
		}
		writer.WriteLine("\t\tlistInfos.Add(rowName);");
		writer.WriteLine(string.Empty);

		// The loop reads the first Count items of List, so Count must not exceed the list's
		// length.
		writer.WriteLine("\t\tvar tempList = List;");
		writer.WriteLine("\t\tif(Count > 0)");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\tfor(int i = 0; i < Count; i++)");
		writer.WriteLine("\t\t\t{");
		writer.WriteLine("\t\t\t\tList<string> row = new List<string>();");
		writer.WriteLine("\t\t\t\t" + DataClassName + " item = tempList[i];");
		writer.WriteLine(string.Empty);
		foreach(DataStruct data in DataStructList)
		{
			// Each field's TypeExport receives the writer at this point, after row is created and
			// before it is added, with item in scope as the current data object.
			data.TypeExport(writer);
		}
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t\t\tlistInfos.Add(row);");
		writer.WriteLine("\t\t\t}");
		writer.WriteLine("\t\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\tFileManager.instance.SaveFile(fileStr, listInfos);");
		writer.WriteLine("\t}");
		writer.WriteLine("#endif");
		writer.WriteLine("}");
		writer.Close();
	}

	/// <summary>
	/// The editor-only Import override reads the file as one dictionary per row, keyed by column
	/// name. It skips the first four rows to match the four header rows Export writes, clears the
	/// list and rebuilds it from the remaining rows.
	/// </summary>
	private void CreateDataManageFileImport()
	{
		string scriptDir = Path.Combine(Application.dataPath, ScriptPath + DataName);
		StreamWriter writer = FileManager.instance.CreateFile(scriptDir, DataManageClassName + "_Import.cs");
		writer.WriteLine("using UnityEngine;");
		writer.WriteLine("using System;");
		writer.WriteLine("using System.Collections;");
		writer.WriteLine("using System.Collections.Generic;");
		writer.WriteLine(string.Empty);
		writer.WriteLine("public partial class " + DataManageClassName);
		writer.WriteLine("{");
		writer.WriteLine("#if UNITY_EDITOR");
		writer.WriteLine("\tpublic override void Import(string fileStr)");
		writer.WriteLine("\t{");
		writer.WriteLine("\t\tList<Dictionary<string, string>> listInfos = FileManager.instance.OpenFileRowDictionary(fileStr);");
		writer.WriteLine("\t\tint rowNum = listInfos.Count;");
		writer.WriteLine(string.Empty);
		// Rows at indexes 0 to 3 are skipped. With 10 rows, i runs from 4 to 9 and at most 6 items
		// are added. A file with fewer than 4 rows leaves the list untouched, while exactly 4 rows
		// clears it and sets Count to 0.
		writer.WriteLine("\t\tint start = 4;");
		writer.WriteLine("\t\tif(rowNum >= start)");
		writer.WriteLine("\t\t{");
		writer.WriteLine("#pragma warning disable 0219");
		writer.WriteLine("\t\t\tstring[] separator = new string[]{\";\"};");
		writer.WriteLine("#pragma warning restore 0219");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t\tvar tempList = List;");
		writer.WriteLine("\t\t\ttempList.Clear();");
		writer.WriteLine("\t\t\tint cnt = 0;");
		writer.WriteLine("\t\t\tfor(int i = start; i < rowNum; i++)");
		writer.WriteLine("\t\t\t{");
		writer.WriteLine("\t\t\t\t" + DataClassName + " temp = new " + DataClassName + "();");
		writer.WriteLine("\t\t\t\tDictionary<string, string> tempRowsList = listInfos[i];");
		writer.WriteLine(string.Empty);
		if(DataStructList.Count > 0)
		{
			// A row with an empty key column is skipped and not counted, so blank trailing rows
			// add nothing. The indexer throws if the file has no column named after the key field.
			writer.WriteLine("\t\t\t\tif(!string.IsNullOrEmpty(tempRowsList[\"" + DataStructList[0].DataName + "\"]))");
			writer.WriteLine("\t\t\t\t{");
			foreach(DataStruct data in DataStructList)
			{
				data.TypeImport(writer);
				writer.WriteLine(string.Empty);
			}
			writer.WriteLine("\t\t\t\t\ttempList.Add(temp);");
			writer.WriteLine("\t\t\t\t\tcnt++;");
			writer.WriteLine("\t\t\t\t}");
			writer.WriteLine(string.Empty);
		}
		writer.WriteLine("\t\t\t}");
		// Count takes the number of items actually added, so it matches the rebuilt list.
		writer.WriteLine("\t\t\tCount = cnt;");
		writer.WriteLine("\t\t}");
		writer.WriteLine("\t}");
		writer.WriteLine("#endif");
		writer.WriteLine("}");
		writer.Close();
	}

	/// <summary>
	/// The custom inspector file goes into the Editor folder. On each GUI pass it matches the list
	/// length to Count, then draws one foldout per item with insert, delete and move buttons and
	/// per-field controls from TypeGUI. It marks the manager dirty whenever the GUI changed.
	/// </summary>
	private void CreateEditFile()
	{
		string editorDir = Path.Combine(Application.dataPath, ScriptPath + DataName + EditPath);
		StreamWriter writer = FileManager.instance.CreateFile(editorDir, EditorClassName + ".cs");
		writer.WriteLine("using UnityEngine;");
		writer.WriteLine("using UnityEditor;");
		writer.WriteLine("using System.Collections;");
		writer.WriteLine("using System.Collections.Generic;");
		writer.WriteLine("using System.Linq;");
		writer.WriteLine(string.Empty);
		writer.WriteLine("[CustomEditor(typeof(" + DataManageClassName + "))]");
		writer.WriteLine("public class " + EditorClassName + " : Editor");
		writer.WriteLine("{");
		writer.WriteLine("\tpublic static " + DataManageClassName + " _target;");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t// Use this for initialization");
		writer.WriteLine("\tvoid OnEnable()");
		writer.WriteLine("\t{");
		// target is cast once per enable and kept in the static _target, which every later call
		// reads.
		writer.WriteLine("\t\t_target = (" + DataManageClassName + ")target;");
		writer.WriteLine("\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\tpublic override void OnInspectorGUI()");
		writer.WriteLine("\t{");
		writer.WriteLine("\t\tEditorGUI.indentLevel = 0;");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\tEditorGUILayout.LabelField(\"" + DataManageClassName + "管理表\");");
		writer.WriteLine("\t\tEditorGUILayout.BeginHorizontal();");
		// These buttons hand off to the Import and Export wrappers below. The return ends the pass
		// right after, since the list may have been rebuilt.
		writer.WriteLine("\t\tif (GUILayout.Button(\"导入\"))");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\tImport();");
		writer.WriteLine("\t\t\treturn;");
		writer.WriteLine("\t\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\tif (GUILayout.Button(\"导出\"))");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\tExport();");
		writer.WriteLine("\t\t\treturn;");
		writer.WriteLine("\t\t}");
		writer.WriteLine("\t\tEditorGUILayout.EndHorizontal();");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t//数量");
		writer.WriteLine("\t\tEditorGUILayout.BeginHorizontal();");
		writer.WriteLine("\t\tEditorGUILayout.PrefixLabel(\"数量\");");
		// Editing this number resizes the list in the blocks below.
		writer.WriteLine("\t\t_target.Count = EditorGUILayout.IntField(_target.Count);");
		writer.WriteLine("\t\tEditorGUILayout.EndHorizontal();");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\tvar tempList = _target.List;");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t//add node");
		// Growing the list clones the last item for each new slot. For an empty list it builds a
		// new item and lets each field's TypeInit set its starting value.
		writer.WriteLine("\t\tif(_target.Count > tempList.Count)");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\tfor (int i = tempList.Count; i < _target.Count; i++)");
		writer.WriteLine("\t\t\t{");
		writer.WriteLine("\t\t\t\t" + DataClassName + " temp;");
		writer.WriteLine("\t\t\t\t" + DataClassName + " last = null;");
		writer.WriteLine("\t\t\t\tif(tempList.Count - 1 >= 0)");
		writer.WriteLine("\t\t\t\t{");
		writer.WriteLine("\t\t\t\t\tlast = tempList.ElementAt(tempList.Count-1);");
		writer.WriteLine("\t\t\t\t}");
		writer.WriteLine("\t\t\t\tif (last != null)");
		writer.WriteLine("\t\t\t\t{");
		writer.WriteLine("\t\t\t\t\ttemp = last.Clone();");
		writer.WriteLine("\t\t\t\t}");
		writer.WriteLine("\t\t\t\telse");
		writer.WriteLine("\t\t\t\t{");
		writer.WriteLine("\t\t\t\t\ttemp = new " + DataClassName + "();");
		foreach(DataStruct data in DataStructList)
		{
			data.TypeInit(writer);
		}
		writer.WriteLine("\t\t\t\t}");
		writer.WriteLine("\t\t\t\ttempList.Add(temp);");
		writer.WriteLine("\t\t\t}");
		writer.WriteLine("\t\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t//remove node");
		// Shrinking the list asks for confirmation first. On OK the tail is removed: with 5 items
		// and Count 3, removeCount is 2 and RemoveRange(3, 2) drops the last two. On Cancel, Count
		// goes back to 5.
		writer.WriteLine("\t\tif(_target.Count < tempList.Count)");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\tif(EditorUtility.DisplayDialog(\"是否删除?\",\"Shortening the node list will permantently destory parts of your path. This operation cannot be undone.\", \"OK\", \"Cancel\"))");
		writer.WriteLine("\t\t\t{");
		writer.WriteLine("\t\t\t\tint removeCount = tempList.Count - _target.Count;");
		writer.WriteLine("\t\t\t\ttempList.RemoveRange(tempList.Count - removeCount, removeCount);");
		writer.WriteLine("\t\t\t}");
		writer.WriteLine("\t\t\telse");
		writer.WriteLine("\t\t\t{");
		writer.WriteLine("\t\t\t\t_target.Count = tempList.Count;");
		writer.WriteLine("\t\t\t}");
		writer.WriteLine("\t\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\tif(_target.Count > 0)");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\tfor(var i = 0; i < _target.Count; i++)");
		writer.WriteLine("\t\t\t{");
		writer.WriteLine("\t\t\t\t" + DataClassName + " item = tempList[i];");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t\t\tEditorGUI.indentLevel = 0;");
		writer.WriteLine("\t\t\t\tEditorGUILayout.BeginHorizontal();");
		writer.WriteLine(string.Empty);
		// The foldout label is the key field's value, turned into a string by the + "". With no
		// fields the label is empty.
		writer.WriteLine("\t\t\t\titem.ShowPosition = EditorGUILayout.Foldout(item.ShowPosition, " + (DataStructList.Count > 0 ? "item." + DataStructList[0].DataName + " + \"\"" : "\"\"") + ");");
		writer.WriteLine(string.Empty);
		// Insert places a clone of this item right after it and raises Count. The return ends the
		// pass because the list changed while it was being walked.
		writer.WriteLine("\t\t\t\tif(GUILayout.Button(\"插入\", GUILayout.Width(32), GUILayout.Height(16)))");
		writer.WriteLine("\t\t\t\t{");
		writer.WriteLine("\t\t\t\t\t" + DataClassName + " insert = item.Clone();");
		writer.WriteLine("\t\t\t\t\ttempList.Insert(i+1, insert);");
		writer.WriteLine("\t\t\t\t\t_target.Count++;");
		writer.WriteLine("\t\t\t\t\treturn;");
		writer.WriteLine("\t\t\t\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t\t\tif(GUILayout.Button(\"删除\",GUILayout.Width(32), GUILayout.Height(16)))");
		writer.WriteLine("\t\t\t\t{");
		// Removing the item and lowering Count together keeps Count equal to the list length.
		writer.WriteLine("\t\t\t\t\ttempList.Remove(item);");
		writer.WriteLine("\t\t\t\t\t_target.Count--;");
		writer.WriteLine("\t\t\t\t\treturn;");
		writer.WriteLine("\t\t\t\t}");
		writer.WriteLine(string.Empty);
		// Move buttons appear only when there are two or more items. The first row has no up
		// button and the last row has no down button.
		writer.WriteLine("\t\t\t\tif (_target.Count > 1)");
		writer.WriteLine("\t\t\t\t{");
		writer.WriteLine("\t\t\t\t\tif(i != 0 && GUILayout.Button(\"上移\", GUILayout.Width(32), GUILayout.Height(16)))");
		writer.WriteLine("\t\t\t\t\t{");
		writer.WriteLine("\t\t\t\t\t\ttempList.Remove(item);");
		writer.WriteLine("\t\t\t\t\t\ttempList.Insert(i - 1, item);");
		writer.WriteLine("\t\t\t\t\t\treturn;");
		writer.WriteLine("\t\t\t\t\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t\t\t\tif(i != _target.Count - 1 && GUILayout.Button(\"下移\", GUILayout.Width(32), GUILayout.Height(16)))");
		writer.WriteLine("\t\t\t\t\t{");
		// After Remove, the later items shift left, so Insert(i + 1) lands past the old next item:
		// moving a in [a, b, c] gives [b, a, c].
		writer.WriteLine("\t\t\t\t\t\ttempList.Remove(item);");
		writer.WriteLine("\t\t\t\t\t\ttempList.Insert(i + 1, item);");
		writer.WriteLine("\t\t\t\t\t\treturn;");
		writer.WriteLine("\t\t\t\t\t}");
		writer.WriteLine("\t\t\t\t}");
		writer.WriteLine("\t\t\t\tEditorGUILayout.EndHorizontal();");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t\t\tif(item.ShowPosition)");
		writer.WriteLine("\t\t\t\t{");
		writer.WriteLine("\t\t\t\t\tEditorGUI.indentLevel = 1;");
		writer.WriteLine("\t\t\t\t\tEditorGUILayout.LabelField(\"===================================================================\");");
		writer.WriteLine(string.Empty);
		foreach(DataStruct data in DataStructList)
		{
			writer.WriteLine("\t\t\t\t\tEditorGUILayout.BeginHorizontal();");
			writer.WriteLine("\t\t\t\t\tEditorGUILayout.PrefixLabel(\"" + data.Note + "\");");
			data.TypeGUI(writer);
			writer.WriteLine("\t\t\t\t\tEditorGUILayout.EndHorizontal();");
			writer.WriteLine(string.Empty);
		}
		writer.WriteLine("\t\t\t\t\tEditorGUI.indentLevel = 1;");
		writer.WriteLine("\t\t\t\t\tEditorGUILayout.LabelField(\"===================================================================\");");
		writer.WriteLine(string.Empty);
		// item is a class instance edited in place, so this assignment stores the same reference
		// back.
		writer.WriteLine("\t\t\t\t\ttempList[i] = item;");
		writer.WriteLine("\t\t\t\t\tEditorGUILayout.Separator();");
		writer.WriteLine("\t\t\t\t}");
		writer.WriteLine("\t\t\t}");
		writer.WriteLine("\t\t\t_target.List = tempList;");
		writer.WriteLine("\t\t}");
		writer.WriteLine(string.Empty);
		// SetDirty marks the manager as changed so Unity saves the edited values.
		writer.WriteLine("\t\tif(GUI.changed)");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\tEditorUtility.SetDirty(_target);");
		writer.WriteLine("\t\t}");
		writer.WriteLine("\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\tprivate void Import()");
		writer.WriteLine("\t{");
		// OpenFilePanel returns an empty path when the dialog is cancelled, and the check returns
		// before Import runs.
		writer.WriteLine("\t\tstring fileStr = EditorUtility.OpenFilePanel(\"导入\", \"\", \"csv\");");
		writer.WriteLine("\t\tif(fileStr == null || fileStr.Equals(\"\"))");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\treturn;");
		writer.WriteLine("\t\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t_target.Import(fileStr);");
		writer.WriteLine("\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\tprivate void Export()");
		writer.WriteLine("\t{");
		// The suggested file name combines the manager class name, "_Excel_", the current time in
		// yyyy-MM-dd_HH-mm-ss form and ".csv".
		writer.WriteLine("\t\tstring fileStr = EditorUtility.SaveFilePanel(\"title\", \"title\", \"" + DataManageClassName + "_Excel_\" + System.DateTime.Now.ToString(\"yyyy-MM-dd_HH-mm-ss\") + \".csv\", \"csv\");");
		writer.WriteLine("\t\tif(fileStr == null || fileStr.Equals(\"\"))");
		writer.WriteLine("\t\t{");
		writer.WriteLine("\t\t\treturn;");
		writer.WriteLine("\t\t}");
		writer.WriteLine(string.Empty);
		writer.WriteLine("\t\t_target.Export(fileStr);");
		writer.WriteLine("\t}");
		writer.WriteLine("}");
		writer.Close();
	}

	private void CreatePrefab()
	{
	}
}
