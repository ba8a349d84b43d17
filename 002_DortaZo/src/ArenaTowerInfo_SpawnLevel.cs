using UnityEngine;

/// <summary>
/// Arena tower spawn level line with a fixed value.
/// </summary>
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

    /// <summary>
    /// Needs no data lookup, so it never returns null.
    /// </summary>
    public static ArenaTowerInfo_SpawnLevel GetData()
    {
        var hpInfo = new ArenaTowerInfo_SpawnLevel();
        hpInfo.Type = CardInfoType.Spawn_Level;
        hpInfo.Icon = LocalizationManager.GetCardPropIconName(CardInfoType.Spawn_Level);
        hpInfo.Info = LocalizationManager.GetCardPropInfo(CardInfoType.Spawn_Level);
        // Always "1", whatever the player level or hero.
        hpInfo.Value = "1";
        return hpInfo;
    }
}
