/*
 * Holds one value of a generated enum: its name, its integer ID and a ShowPosition flag. Clone
 * returns a new instance with all three fields copied.
 */
using UnityEngine;

[System.Serializable]
public class DataEnum
{
    #region Member
    public bool ShowPosition = false;
    public string EnumName;
    public int EnumID = 0;
    #endregion

    #region Method
    public DataEnum()
    {
    }
    public DataEnum Clone()
    {
        DataEnum result = new DataEnum();
        result.ShowPosition = ShowPosition;
        result.EnumName = EnumName;
        result.EnumID = EnumID;
        return result;
    }
    #endregion
}
