/*
 * Describes one data-table column and writes matching C# source lines for it into a StreamWriter.
 * TypeStr gives the field's type name. TypeInit writes a default assignment to temp, and TypeGUI
 * an EditorGUILayout edit of item. TypeImport writes a parse from the string map tempRowsList into
 * temp, and TypeExport a conversion of item into text added to row. Enum columns take the type
 * DataName plus "Name" and list their values in DataEnums.
 */
using UnityEngine;
using System;
using System.IO;

[System.Serializable]
public class DataStruct
{
    /// <summary>
    /// Appended to DataName to form an enum column's type, so a column named Camp gets the type
    /// CampName.
    /// </summary>
    private const string EnumSuffix = "Name";

    #region Member
    public bool ShowPosition = false;
    public bool DataEnumShowPosition = false;
    /// <summary>
    /// Picks the switch case in every generator. A value outside DataTypeName writes nothing, and
    /// TypeStr then returns an empty string.
    /// </summary>
    public DataTypeName Type;
    /// <summary>
    /// Written verbatim as the generated member name and as the tempRowsList key, so it must be a
    /// valid identifier.
    /// </summary>
    public string DataName;
    public string Note;
    public int EnumNum = 0;
    /// <summary>
    /// Values of an Enum_Type column. TypeInit uses entry 0 as the default, so it needs at least
    /// one entry.
    /// </summary>
    public DataEnum[] DataEnums = null;

    /// <summary>
    /// StringArea_Type is declared as a plain string and differs only in how TypeGUI edits it.
    /// </summary>
    public string TypeStr
    {
        get
        {
            string result = string.Empty;
            switch (Type)
            {
                case DataTypeName.Int_Type:
                    result = "int";
                    break;
                case DataTypeName.String_Type:
                    result = "string";
                    break;
                case DataTypeName.Enum_Type:
                    result = DataName + EnumSuffix;
                    break;
                case DataTypeName.Float_Type:
                    result = "float";
                    break;
                case DataTypeName.Bool_Type:
                    result = "bool";
                    break;
                case DataTypeName.Vector2_Type:
                    result = "Vector2";
                    break;
                case DataTypeName.Vector3_Type:
                    result = "Vector3";
                    break;
                case DataTypeName.StringArea_Type:
                    result = "string";
                    break;
            }
            return result;
        }
    }
    #endregion

    /// <summary>
    /// Writes one line, indented five tabs, that resets temp's field. Enum columns default to their
    /// first value: column Camp with first entry Red writes "temp.Camp = CampName.Red;".
    /// </summary>
    public void TypeInit(StreamWriter sw)
    {
        switch (Type)
        {
            case DataTypeName.Int_Type:
                sw.WriteLine("\t\t\t\t\ttemp." + DataName + " = 0;");
                break;
            case DataTypeName.String_Type:
            case DataTypeName.StringArea_Type:
                sw.WriteLine("\t\t\t\t\ttemp." + DataName + " = string.Empty;");
                break;
            case DataTypeName.Enum_Type:
                sw.WriteLine("\t\t\t\t\ttemp." + DataName + " = " + DataName + EnumSuffix + "." + DataEnums[0].EnumName + ";");
                break;
            case DataTypeName.Float_Type:
                sw.WriteLine("\t\t\t\t\ttemp." + DataName + " = 0f;");
                break;
            case DataTypeName.Bool_Type:
                sw.WriteLine("\t\t\t\t\ttemp." + DataName + " = false;");
                break;
            case DataTypeName.Vector2_Type:
                sw.WriteLine("\t\t\t\t\ttemp." + DataName + " = Vector2.zero;");
                break;
            case DataTypeName.Vector3_Type:
                sw.WriteLine("\t\t\t\t\ttemp." + DataName + " = Vector3.zero;");
                break;
        }
    }

    public void TypeGUI(StreamWriter sw)
    {
        switch (Type)
        {
            case DataTypeName.Int_Type:
                sw.WriteLine("\t\t\t\t\titem." + DataName + " = EditorGUILayout.IntField(item." + DataName + ");");
                break;
            case DataTypeName.String_Type:
                // The generated line trims the text and turns a typed backslash-n pair into a real
                // newline.
                sw.WriteLine("\t\t\t\t\titem." + DataName + " = EditorGUILayout.TextArea(item." + DataName + ").Trim().Replace(\"\\\\n\", \"\\n\");");
                break;
            case DataTypeName.Enum_Type:
                sw.WriteLine("\t\t\t\t\titem." + DataName + " = (" + DataName + EnumSuffix + ")EditorGUILayout.EnumPopup(item." + DataName + ");");
                break;
            case DataTypeName.Float_Type:
                sw.WriteLine("\t\t\t\t\titem." + DataName + " = EditorGUILayout.FloatField(item." + DataName + ");");
                break;
            case DataTypeName.Bool_Type:
                sw.WriteLine("\t\t\t\t\titem." + DataName + " = EditorGUILayout.Toggle(item." + DataName + ");");
                break;
            case DataTypeName.Vector2_Type:
                sw.WriteLine("\t\t\t\t\titem." + DataName + " = EditorGUILayout.Vector2Field(\"\", item." + DataName + ");");
                break;
            case DataTypeName.Vector3_Type:
                sw.WriteLine("\t\t\t\t\titem." + DataName + " = EditorGUILayout.Vector3Field(\"\", item." + DataName + ");");
                break;
            case DataTypeName.StringArea_Type:
                // String areas get a fixed 100-pixel-high box, with no trimming or newline
                // conversion.
                sw.WriteLine("\t\t\t\t\titem." + DataName + " = EditorGUILayout.TextArea(item." + DataName + ", GUI.skin.textArea, GUILayout.Height(100f));");
                break;
        }
    }

    /// <summary>
    /// Writes lines, indented four tabs, that parse the cell keyed by DataName. A blank or
    /// malformed cell makes int.Parse or float.Parse throw at import. Bools read any nonzero
    /// integer as true.
    /// </summary>
    public void TypeImport(StreamWriter sw)
    {
        switch (Type)
        {
            case DataTypeName.Int_Type:
                sw.WriteLine("\t\t\t\ttemp." + DataName + " = int.Parse(tempRowsList[\"" + DataName + "\"]);");
                break;
            case DataTypeName.String_Type:
            case DataTypeName.StringArea_Type:
                sw.WriteLine("\t\t\t\ttemp." + DataName + " = tempRowsList[\"" + DataName + "\"];");
                break;
            case DataTypeName.Enum_Type:
                sw.WriteLine("\t\t\t\ttemp." + DataName + " = (" + DataName + EnumSuffix + ")int.Parse(tempRowsList[\"" + DataName + "\"]);");
                break;
            case DataTypeName.Float_Type:
                sw.WriteLine("\t\t\t\ttemp." + DataName + " = float.Parse(tempRowsList[\"" + DataName + "\"]);");
                break;
            case DataTypeName.Bool_Type:
                sw.WriteLine("\t\t\t\ttemp." + DataName + " = int.Parse(tempRowsList[\"" + DataName + "\"]) == 0 ? false : true;");
                break;
            case DataTypeName.Vector2_Type:
                // Empty pieces are dropped after the split. If fewer pieces remain than the vector
                // has components, the indexing throws. The split needs a separator variable in the
                // generated code.
                sw.WriteLine("\t\t\t\tstring[] " + DataName + "Pos = tempRowsList[\"" + DataName + "\"].Split(separator, StringSplitOptions.RemoveEmptyEntries);");
                sw.WriteLine("\t\t\t\ttemp." + DataName + " = new Vector2(float.Parse(" + DataName + "Pos[0]), float.Parse(" + DataName + "Pos[1]));");
                break;
            case DataTypeName.Vector3_Type:
                sw.WriteLine("\t\t\t\tstring[] " + DataName + "Pos = tempRowsList[\"" + DataName + "\"].Split(separator, StringSplitOptions.RemoveEmptyEntries);");
                sw.WriteLine("\t\t\t\ttemp." + DataName + " = new Vector3(float.Parse(" + DataName + "Pos[0]), float.Parse(" + DataName + "Pos[1]), float.Parse(" + DataName + "Pos[2]));");
                break;
        }
    }

    /// <summary>
    /// Writes one row.Add line with text the import side parses back: enums as their integer, and
    /// bools as "1" or "0".
    /// </summary>
    public void TypeExport(StreamWriter sw)
    {
        switch (Type)
        {
            case DataTypeName.Int_Type:
            case DataTypeName.Float_Type:
                sw.WriteLine("\t\t\t\trow.Add(item." + DataName + ".ToString());");
                break;
            case DataTypeName.String_Type:
            case DataTypeName.StringArea_Type:
                sw.WriteLine("\t\t\t\trow.Add(item." + DataName + ");");
                break;
            case DataTypeName.Enum_Type:
                sw.WriteLine("\t\t\t\trow.Add(((int)item." + DataName + ").ToString());");
                break;
            case DataTypeName.Bool_Type:
                sw.WriteLine("\t\t\t\trow.Add(item." + DataName + " ? \"1\":\"0\");");
                break;
            case DataTypeName.Vector2_Type:
                // Components are joined with ';', so (1.5, 2) is written as "1.5;2".
                sw.WriteLine("\t\t\t\trow.Add(item." + DataName + ".x.ToString() + \";\" + item." + DataName + ".y.ToString());");
                break;
            case DataTypeName.Vector3_Type:
                sw.WriteLine("\t\t\t\trow.Add(item." + DataName + ".x.ToString()+\";\"+item." + DataName + ".y.ToString()+\";\"+item." + DataName + ".z.ToString());");
                break;
        }
    }

    /// <summary>
    /// Clones each DataEnum, so editing the copy leaves the original untouched.
    /// DataEnumShowPosition is not copied and stays false.
    /// </summary>
    public DataStruct Clone()
    {
        DataStruct result = new DataStruct();
        result.ShowPosition = ShowPosition;
        result.Type = Type;
        result.DataName = DataName;
        result.Note = Note;
        result.EnumNum = EnumNum;
        // EnumNum must equal DataEnums.Length, because the copy is sized by EnumNum but filled by
        // walking DataEnums down from its last index. When EnumNum is 0 or less, the copy's
        // DataEnums stays null.
        if (EnumNum > 0)
        {
            result.DataEnums = new DataEnum[EnumNum];
            for (int i = DataEnums.Length - 1; i >= 0; i--)
            {
                result.DataEnums[i] = DataEnums[i].Clone();
            }
        }
        return result;
    }
}
