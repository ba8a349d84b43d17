/*
 * Builds the spawn-level row shown for an arena tower. It always uses the fixed value "1" and
 * reads no table, so GetData needs no level or hero and never returns null.
 */
using UnityEngine;

public class ArenaTowerInfo_SpawnLevel : ICardInfo
{
    public ArenaTowerInfo_SpawnLevel()
    {
    }
    #region ICardInfo implementation

    public CardInfoType Type
    {
        get;
        private set;
    }

    public string Icon
    {
        get;
        private set;
    }

    public string Info
    {
        get;
        private set;
    }

    public string Value
    {
        get;
        private set;
    }

    public string AddValue
    {
        get;
        private set;
    }
    #endregion

    public static ArenaTowerInfo_SpawnLevel GetData()
    {
        var info = new ArenaTowerInfo_SpawnLevel();
        info.Type = CardInfoType.Spawn_Level;
        info.Icon = LocalizationManager.GetCardPropIconName(CardInfoType.Spawn_Level);
        info.Info = LocalizationManager.GetCardPropInfo(CardInfoType.Spawn_Level);
        // AddValue is left unassigned here, so this row reports null for it.
        info.Value = "1";
        return info;
    }
}
