/*
 * Builds the hit-point row of a king tower's stat panel. GetData looks up the level entry for the
 * player's level, takes the first tower unit listed there for the hero, and shows that unit's HP.
 * If either lookup fails, it logs an error and returns null.
 */
using UnityEngine;

public class KingTowerInfo_HP : ICardInfo
{
    public KingTowerInfo_HP()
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

    public static KingTowerInfo_HP GetData(int playerLevel, int heroID)
    {
        TD_LevelData lData = TD_LevelDataManage.Instance.GetTD_LevelData(playerLevel);
        if (lData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. lData is not exist!");
            return null;
        }
        
        // Index 0 selects the king tower, and the arena tower variant uses index 1 of the same
        // list.
        var heroTowers = lData.GetHeroTowersID(heroID);
        TD_UnitData heroUData = TD_UnitDataManage.Instance.GetTD_UnitData(heroTowers[0]);
        if (heroUData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. heroUData is not exist!");
            return null;
        }

        var hpInfo = new KingTowerInfo_HP();
        hpInfo.Type = CardInfoType.HP;
        hpInfo.Icon = LocalizationManager.GetCardPropIconName(CardInfoType.HP);
        hpInfo.Info = LocalizationManager.GetCardPropInfo(CardInfoType.HP);
        // HP is shown as the raw table number, so 2400 is shown as "2400".
        hpInfo.Value = heroUData.HP.ToString();
        return hpInfo;
    }
}
