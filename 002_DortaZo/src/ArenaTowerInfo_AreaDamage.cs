/*
 * Builds the area-damage row of an arena tower's stat panel. GetData finds the level table entry
 * for the player's level, takes the second tower unit listed for the hero, reads that unit's
 * Damage and pairs it with the localized icon and label. If either lookup finds nothing, it logs
 * an error and returns null.
 */
using UnityEngine;

public class ArenaTowerInfo_AreaDamage : ICardInfo
{
    public ArenaTowerInfo_AreaDamage()
    {
    }
    #region ICardInfo implementation

    /// <summary>
    /// Type, Icon, Info and Value are set once inside GetData, and the private setters stop callers
    /// from changing the row afterwards.
    /// </summary>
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

    public static ArenaTowerInfo_AreaDamage GetData(int playerLevel, int heroID)
    {
        TD_LevelData lData = TD_LevelDataManage.Instance.GetTD_LevelData(playerLevel);
        if (lData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. lData is not exist!");
            return null;
        }
        
        // Index 1 picks the arena tower unit from the hero's tower list, while the king tower
        // classes read index 0 of the same list.
        var heroTowers = lData.GetHeroTowersID(heroID);
        TD_UnitData heroUData = TD_UnitDataManage.Instance.GetTD_UnitData(heroTowers[1]);
        if (heroUData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. heroUData is not exist!");
            return null;
        }

        var info = new ArenaTowerInfo_AreaDamage();
        info.Type = CardInfoType.AreaHarm;
        info.Icon = LocalizationManager.GetCardPropIconName(CardInfoType.AreaHarm);
        info.Info = LocalizationManager.GetCardPropInfo(CardInfoType.AreaHarm);
        info.Value = heroUData.Damage.ToString();
        return info;
    }
}
