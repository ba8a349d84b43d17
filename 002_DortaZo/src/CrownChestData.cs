/*
 * Pairs a trophy count from the server with a BattleChestData built as a CrownChest. The same
 * index is used as ID for both, and building the wrapped chest also starts its own named
 * countdown.
 */
using Summoner;
using UnityEngine;
using ProtoBuf;

public class CrownChestData : IWithID
{
    #region member
    #endregion

    #region property

    public int ID
    {
        get;
        set;
    }

    public BattleChestData Chest
    {
        get;
        set;
    }

    public int TrophyNum
    {
        get;
        set;
    }

    public static CrownChestData GetData(int index, DortaZo.CrownChest ccData)
    {
        CrownChestData entity = new CrownChestData();
        entity.ID = index;
        entity.TrophyNum = ccData.trophyNum;
        entity.Chest = BattleChestData.GetData(index, BattleChestType.CrownChest, ccData.chest);

        return entity;
    }

    #endregion
}
