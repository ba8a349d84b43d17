/*
 * Turns one family ranking row into display data, copying the name, member count, trophies and
 * last rank. It resolves the guild badge icon through the head portrait table, with a configured
 * fallback badge.
 */
using Summoner;
using UnityEngine;
using ProtoBuf;

public class RankFamilyInfo : IWithID
{
    public int ID
    {
        get;
        private set;
    }

    public string FamilyID
    {
        get;
        private set;
    }

    public string FamilyName
    {
        get;
        private set;
    }

    public int FamilyNum
    {
        get;
        private set;
    }

    public int FamilyTrophy
    {
        get;
        private set;
    }

    public int LastRanking
    {
        get;
        private set;
    }

    public string GuildIconName
    {
        get;
        private set;
    }

    public static RankFamilyInfo GetData(int index, DortaZo.FamilyRankInfo data)
    {
        RankFamilyInfo entity = new RankFamilyInfo();
        entity.ID = index;
        entity.FamilyID = data.familyId;
        entity.FamilyName = data.name;
        entity.FamilyNum = data.num;
        entity.FamilyTrophy = data.trophy;
        entity.LastRanking = data.lastRanking;
        
        // Icon resolution falls through three steps: the family's own badge, then the badge whose
        // ID is stored in the "Guild_Badge_NoGuild" config, then an empty icon name.
        TD_HeadPortraitData iconData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(data.familyIcon);
        if (null == iconData)
        {
            GameLog.LogError(GameLog.GameLogType.Getting, "[Error]RankPlayerInfo::GetData. headPortraitData is not exist! id = " + data.familyIcon);
            TD_CommonConfigData baConfigData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Badge_NoGuild");
            if (null == baConfigData)
            {
                GameLog.LogError(GameLog.GameLogType.Getting, "[Error]RankPlayerInfo::GetData. configData is not exist!");
                // A missing fallback config makes the whole call return null rather than a partly
                // filled entity, so callers get no entry for this row.
                return null;
            }
            // int.Parse throws if the config value is not an integer.
            int baID = int.Parse(baConfigData.Value);
            iconData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(baID);
            if (null == iconData) 
            {
                GameLog.LogError(GameLog.GameLogType.Getting, "[Error]RankPlayerInfo::GetData. headPortraitData is not exist! id = " + baID);
                entity.GuildIconName = string.Empty;
            }
            else
            {
                entity.GuildIconName = iconData.IconName;
            }
            
        }
        else
        {
            entity.GuildIconName = iconData.IconName;
        }

        return entity;

    }
}
