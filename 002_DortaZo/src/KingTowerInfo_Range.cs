/*
 * Builds the range row of a king tower's stat panel. GetData takes the first tower unit that the
 * level table lists for the hero at the player's level and shows its Range as a one-decimal
 * distance. If either lookup finds nothing, it logs an error and returns null.
 */
using UnityEngine;

public class KingTowerInfo_Range : ICardInfo
{
    public KingTowerInfo_Range()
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

    public static KingTowerInfo_Range GetData(int playerLevel, int heroID)
    {
        TD_LevelData lData = TD_LevelDataManage.Instance.GetTD_LevelData(playerLevel);
        if (lData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. lData is not exist!");
            return null;
        }
        
        // Index 0 is the king tower unit, and the arena tower classes read index 1.
        var heroTowers = lData.GetHeroTowersID(heroID);
        TD_UnitData heroUData = TD_UnitDataManage.Instance.GetTD_UnitData(heroTowers[0]);
        if (heroUData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. heroUData is not exist!");
            return null;
        }

        var info = new KingTowerInfo_Range();
        info.Type = CardInfoType.Range;
        info.Icon = LocalizationManager.GetCardPropIconName(CardInfoType.Range);
        info.Info = LocalizationManager.GetCardPropInfo(CardInfoType.Range);
        // The literal 1000 scales the stored range the same way RangeValue does for arena towers,
        // so 7000 is shown as "7.0".
        info.Value = (heroUData.Range / 1000f).ToString("0.0");
        return info;
    }
}
