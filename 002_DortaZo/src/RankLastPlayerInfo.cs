/*
 * Copies one player's row from the last-race ranking into display data, using the index as ID.
 */
using Summoner;
using UnityEngine;
using ProtoBuf;

public class RankLastPlayerInfo : IWithID
{
    public int ID
    {
        get;
        private set;
    }

    public string PlayerID
    {
        get;
        private set;
    }

    public int TrophyNum
    {
        get;
        private set;
    }

    public string PlayerName
    {
        get;
        private set;
    }

    public int PlayerLevel
    {
        get;
        private set;
    }

    public string FamilyName
    {
        get;
        private set;
    }

    /// <summary>
    /// No table lookups are made, so the result depends only on data; unlike RankPlayerInfo, it has
    /// no icon or last ranking.
    /// </summary>
    public static RankLastPlayerInfo GetData(int index, DortaZo.LastRacePlayerRankInfo data)
    {
        RankLastPlayerInfo entity = new RankLastPlayerInfo();
        entity.ID = index;
        entity.PlayerID = data.playId;
        entity.TrophyNum = data.trophy;
        entity.PlayerName = data.name;
        entity.PlayerLevel = data.level;
        entity.FamilyName = data.familyName;

        return entity;

    }
}
