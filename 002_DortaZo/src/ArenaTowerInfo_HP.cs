/*
 * Builds the hit-point row of an arena tower's stat panel. GetData looks up the level entry for
 * the player's level, takes the second tower unit listed for the hero in it, and shows that unit's
 * HP as text. If either lookup is missing, it logs an error and returns null.
 */
using UnityEngine;

public class ArenaTowerInfo_HP : ICardInfo
{
    public ArenaTowerInfo_HP()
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

    public static ArenaTowerInfo_HP GetData(int playerLevel, int heroID)
    {
        var lData = TD_LevelDataManage.Instance.GetTD_LevelData(playerLevel);
        if (lData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. lData is not exist!");
            return null;
        }
        
        // Index 1 of the hero's tower list is the arena tower, and the king tower variant uses
        // index 0.
        var heroTowers = lData.GetHeroTowersID(heroID);
        TD_UnitData heroUData = TD_UnitDataManage.Instance.GetTD_UnitData(heroTowers[1]);
        if (heroUData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. heroUData is not exist!");
            return null;
        }

        var hpInfo = new ArenaTowerInfo_HP();
        hpInfo.Type = CardInfoType.HP;
        hpInfo.Icon = LocalizationManager.GetCardPropIconName(CardInfoType.HP);
        hpInfo.Info = LocalizationManager.GetCardPropInfo(CardInfoType.HP);
        // HP is shown as the raw table number, so 1400 is shown as "1400".
        hpInfo.Value = heroUData.HP.ToString();
        return hpInfo;
    }
}
