/*
 * Turns one player ranking row into display data, copying the ID, trophies, name, level, family
 * name and last rank. It resolves the player's icon name through the head portrait table.
 */
using Summoner;
using UnityEngine;
using ProtoBuf;

public class RankPlayerInfo : IWithID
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

    public int LastRanking
    {
        get;
        private set;
    }

    public string PlayerIconName
    {
        get;
        private set;
    }


    public static RankPlayerInfo GetData(int index, DortaZo.PlayerRankInfo data)
    {
        RankPlayerInfo entity = new RankPlayerInfo();
        entity.ID = index;
        entity.PlayerID = data.playId;
        entity.TrophyNum = data.trophy;
        entity.PlayerName = data.name;
        entity.PlayerLevel = data.level;
        entity.FamilyName = data.familyName;
        entity.LastRanking = data.lastRanking;
        
        // An unknown iconId is logged and leaves PlayerIconName empty. Unlike RankFamilyInfo,
        // there is no configured fallback icon, and the entity is still returned.
        TD_HeadPortraitData iconData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(data.iconId);
        if (null == iconData)
        {
            GameLog.LogError(GameLog.GameLogType.Getting, "[Error]RankPlayerInfo::GetData. headPortraitData is not exist! id = " + data.iconId);
            entity.PlayerIconName = string.Empty;
        }
        else
        {
            entity.PlayerIconName = iconData.IconName;
        }
        return entity;

    }
}
