/*
 * Builds the damage row of a king tower's stat panel. GetData goes from the player's level to the
 * level table entry, then to the first tower unit listed for the hero, and shows that unit's
 * Damage as text. If either lookup returns null, it logs an error and returns null.
 */
using UnityEngine;

public class KingTowerInfo_Damage : ICardInfo
{
    public KingTowerInfo_Damage()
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

    public static KingTowerInfo_Damage GetData(int playerLevel, int heroID)
    {
        TD_LevelData lData = TD_LevelDataManage.Instance.GetTD_LevelData(playerLevel);
        if (lData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. lData is not exist!");
            return null;
        }
        
        // Index 0 is the king tower unit, and the arena tower variant reads index 1.
        var heroTowers = lData.GetHeroTowersID(heroID);
        TD_UnitData heroUData = TD_UnitDataManage.Instance.GetTD_UnitData(heroTowers[0]);
        if (heroUData == null)
        {
            Debug.LogError(@"[Error]KingTowerInfo_HP::GetData. heroUData is not exist!");
            return null;
        }

        var info = new KingTowerInfo_Damage();
        info.Type = CardInfoType.Harm;
        info.Icon = LocalizationManager.GetCardPropIconName(CardInfoType.Harm);
        info.Info = LocalizationManager.GetCardPropInfo(CardInfoType.Harm);
        // Damage is shown unscaled, so 150 in the table is shown as "150".
        info.Value = heroUData.Damage.ToString();
        return info;
    }
}
