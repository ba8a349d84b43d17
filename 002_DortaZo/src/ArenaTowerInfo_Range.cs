/*
 * Builds the range row of an arena tower's stat panel. GetData takes the second tower unit the
 * level table lists for the hero at the player's level and turns that unit's Range into a
 * one-decimal distance. If the level entry or the unit is missing, it logs an error and returns
 * null.
 */
using UnityEngine;

public class ArenaTowerInfo_Range : ICardInfo
{
    public ArenaTowerInfo_Range()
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

    public static ArenaTowerInfo_Range GetData(int playerLevel, int heroID)
    {
        TD_LevelData lData = TD_LevelDataManage.Instance.GetTD_LevelData(playerLevel);
        if (lData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. lData is not exist!");
            return null;
        }
        
        // Index 1 selects the arena tower, and the king tower classes use index 0.
        var heroTowers = lData.GetHeroTowersID(heroID);
        TD_UnitData heroUData = TD_UnitDataManage.Instance.GetTD_UnitData(heroTowers[1]);
        if (heroUData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. heroUData is not exist!");
            return null;
        }

        var info = new ArenaTowerInfo_Range();
        info.Type = CardInfoType.Range;
        info.Icon = LocalizationManager.GetCardPropIconName(CardInfoType.Range);
        info.Info = LocalizationManager.GetCardPropInfo(CardInfoType.Range);
        // Dividing by RangeValue (1000) with format "0.0" turns a stored 5500 into "5.5" and 6000
        // into "6.0".
        info.Value = (heroUData.Range / AppConst.RangeValue).ToString("0.0");
        return info;
    }
}
