/*
 * Builds the ordered list of stat rows that a tower panel shows for a hero at a given player
 * level. Each public method gets the hero's table entry, asks it for either the normal or the
 * level-up list of info types, and turns each type into a row. The king methods dispatch to the
 * KingTowerInfo classes, which read the hero's first tower unit, and the arena methods dispatch to
 * the ArenaTowerInfo classes, which read the second. A missing hero entry makes the whole call
 * return null.
 */
using System.Collections.Generic;

/// <summary>
/// It holds no state, and all of its work is done by the static methods.
/// </summary>
public class TowerInfo
{
    public TowerInfo()
    {
    }

    /// <summary>
    /// Returns one row per display type of the hero, in the order the hero table lists them, for
    /// the king tower.
    /// </summary>
    public static List<ICardInfo> GetKingTowerInfo(int playerLevel , int heroID)
    {
        List<ICardInfo> infos = new List<ICardInfo>();
        
        var tdHeroData = TD_HeroDataManage.Instance.GetTD_HeroData(heroID);
        // An unknown hero returns null rather than an empty list, so callers must check for null
        // before iterating.
        if (tdHeroData == null)
        {
            GameLog.LogError(GameLog.GameLogType.Town, @"[Error]TowerInfo::GetKingTowerInfo." + 
                @"tdHeroData is not exist! heroID = " + heroID);
            return null;
        }
            
        // The hero table decides which stats appear and in what order.
        List<CardInfoType> displayInfo = tdHeroData.GetDisplayInfoType();
        for (int i = 0 , max = displayInfo.Count ; i < max ; ++i)
        {
            // A row that cannot be built is added as null, so the list always has exactly one
            // entry per display type. For example, three types where the range lookup fails give
            // [hp, damage, null].
            infos.Add(GetKingTowerDisplayInfo(displayInfo[i] , playerLevel , heroID));
        }
        return infos;
    }

    /// <summary>
    /// Same as GetKingTowerInfo, but it uses the hero's level-up type list, for the stats shown
    /// when the tower levels up.
    /// </summary>
    public static List<ICardInfo> GetLevelUpKingTowerInfo(int playerLevel, int heroID)
    {
        List<ICardInfo> infos = new List<ICardInfo>();
        TD_HeroData tdHeroData = TD_HeroDataManage.Instance.GetTD_HeroData(heroID);
        if (tdHeroData == null)
        {
            GameLog.LogError(GameLog.GameLogType.Town, @"[Error]TowerInfo::GetKingTowerInfo." + 
                @"tdHeroData is not exist! heroID = " + heroID);
            return null;
        }

        // Only the type list changes here, and each row is still built from the given playerLevel.
        List<CardInfoType> displayInfo = tdHeroData.GetLevelUpDisplayInfoType();
        for (int i = 0, max = displayInfo.Count; i < max; ++i)
        {
            infos.Add(GetKingTowerDisplayInfo(displayInfo[i], playerLevel, heroID));
        }
        return infos;
    }

    /// <summary>
    /// Returns the arena tower rows for the hero's normal display types, built through
    /// GetArenaTowerDisplayInfo.
    /// </summary>
    public static List<ICardInfo> GetArenaTowerInfo(int playerLevel , int heroID)
    {
        List<ICardInfo> infos = new List<ICardInfo>();

        var tdHeroData = TD_HeroDataManage.Instance.GetTD_HeroData(heroID);
        if (tdHeroData == null)
        {
            GameLog.LogError(GameLog.GameLogType.Town, @"[Error]TowerInfo::GetKingTowerInfo." + 
                @"tdHeroData is not exist! heroID = " + heroID);
            // A missing hero entry ends the call with null before any row is built.
            return null;
        }

        List<CardInfoType> displayInfo = tdHeroData.GetDisplayInfoType();
        for (int i = 0 , max = displayInfo.Count ; i < max ; ++i)
        {
            // As in the king version, null rows are kept, so indexes line up with displayInfo.
            infos.Add(GetArenaTowerDisplayInfo(displayInfo[i] , playerLevel , heroID));
        }
        return infos;
    }

    /// <summary>
    /// Arena counterpart of GetLevelUpKingTowerInfo: it uses the level-up type list and the arena
    /// row classes.
    /// </summary>
    public static List<ICardInfo> GetLevelUpArenaTowerInfo(int playerLevel, int heroID)
    {
        List<ICardInfo> infos = new List<ICardInfo>();

        TD_HeroData tdHeroData = TD_HeroDataManage.Instance.GetTD_HeroData(heroID);
        if (tdHeroData == null)
        {
            GameLog.LogError(GameLog.GameLogType.Town, @"[Error]TowerInfo::GetKingTowerInfo." +
                @"tdHeroData is not exist! heroID = " + heroID);
            return null;
        }

        List<CardInfoType> displayInfo = tdHeroData.GetLevelUpDisplayInfoType();
        for (int i = 0, max = displayInfo.Count; i < max; ++i)
        {
            // Each row reads the arena tower unit, which is index 1 of the hero's tower list.
            infos.Add(GetArenaTowerDisplayInfo(displayInfo[i], playerLevel, heroID));
        }
        return infos;
    }

    #region Private method
    /// <summary>
    /// Maps one info type to its king tower row class. The six handled types are HP, Harm,
    /// AreaHarm, AttackSpeed, Range and Spawn_Level.
    /// </summary>
    private static ICardInfo GetKingTowerDisplayInfo(CardInfoType type, int playerLevel , int heroID)
    {
        switch (type) {
            case CardInfoType.HP:
                return KingTowerInfo_HP.GetData(playerLevel , heroID);

            case CardInfoType.Harm:
                return KingTowerInfo_Damage.GetData(playerLevel, heroID);

            case CardInfoType.AreaHarm:
                return KingTowerInfo_AreaDamage.GetData(playerLevel, heroID);

            case CardInfoType.AttackSpeed:
                return KingTowerInfo_AttackSpeed.GetData(playerLevel, heroID);

            case CardInfoType.Range:
                return KingTowerInfo_Range.GetData(playerLevel, heroID);

            // Spawn level does not depend on level or hero, so no arguments are passed.
            case CardInfoType.Spawn_Level:
                return KingTowerInfo_SpawnLevel.GetData();
            // Any other info type produces a null row instead of an error.
            default:
                return null;
        }
    }

    /// <summary>
    /// Mirrors GetKingTowerDisplayInfo for the same six types, but builds arena tower rows.
    /// </summary>
    private static ICardInfo GetArenaTowerDisplayInfo(CardInfoType type, int playerLevel , int heroID)
    {
        switch (type) {
            case CardInfoType.HP:
                return ArenaTowerInfo_HP.GetData(playerLevel , heroID);
            
            case CardInfoType.Harm:
                return ArenaTowerInfo_Damage.GetData(playerLevel, heroID);
            
            case CardInfoType.AreaHarm:
                return ArenaTowerInfo_AreaDamage.GetData(playerLevel, heroID);
            
            case CardInfoType.AttackSpeed:
                return ArenaTowerInfo_AttackSpeed.GetData(playerLevel, heroID);
            
            case CardInfoType.Range:
                return ArenaTowerInfo_Range.GetData(playerLevel, heroID);
            
            case CardInfoType.Spawn_Level:
                return ArenaTowerInfo_SpawnLevel.GetData();
            // Unhandled types become null entries in the caller's list.
            default:
                return null;
        }
    }
    #endregion
}
