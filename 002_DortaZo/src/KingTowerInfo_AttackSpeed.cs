/*
 * Builds the attack-speed row of a king tower's stat panel. GetData looks up the level entry for
 * the player's level, takes the first tower unit listed for the hero and formats its SkillCd1. If
 * the level entry or the unit is missing, it logs an error and returns null.
 */
using UnityEngine;

public class KingTowerInfo_AttackSpeed : ICardInfo
{
    public KingTowerInfo_AttackSpeed()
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

    public static KingTowerInfo_AttackSpeed GetData(int playerLevel, int heroID)
    {
        TD_LevelData lData = TD_LevelDataManage.Instance.GetTD_LevelData(playerLevel);
        if (lData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. lData is not exist!");
            return null;
        }
        
        // Index 0 picks the king tower's unit, while the arena variant reads index 1.
        var heroTowers = lData.GetHeroTowersID(heroID);
        TD_UnitData heroUData = TD_UnitDataManage.Instance.GetTD_UnitData(heroTowers[0]);
        if (heroUData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. heroUData is not exist!");
            return null;
        }

        var info = new KingTowerInfo_AttackSpeed();
        info.Type = CardInfoType.AttackSpeed;
        info.Icon = LocalizationManager.GetCardPropIconName(CardInfoType.AttackSpeed);
        info.Info = LocalizationManager.GetCardPropInfo(CardInfoType.AttackSpeed);
        // Dividing by 1000 with one decimal place turns 2000 into "2.0" and 800 into "0.8".
        info.Value = (heroUData.SkillCd1 / 1000f).ToString("0.0");
        return info;
    }
}
