/*
 * Converts one server card donation log entry into display data. It keeps the names, the donation
 * and collection counts, the card looked up by template ID, a local time stamp, and whether the
 * entry is the current player's donation or someone's request.
 */
using Summoner;
using UnityEngine;
using System;
using ProtoBuf;

public class DonateCardLogData : IWithID
{
    public int ID
    {
        get;
        private set;
    }

    public string PlayerName
    {
        get;
        private set;
    }

    public string TargetPlayerName
    {
        get;
        private set;
    }

    public CardLogType LogType
    {
        get;
        private set;
    }

    public int DonateNum
    {
        get;
        private set;
    }

    public int CurrentNum
    {
        get;
        private set;
    }

    public int MaxNum
    {
        get;
        private set;
    }

    public CardData CardData
    {
        get;
        private set;
    }

    public System.DateTime DateTime
    {
        get;
        private set;
    }

    public static DonateCardLogData GetData(int index, DortaZo.DonateCardLog data)
    {
        DonateCardLogData entity = new DonateCardLogData();
        entity.ID = index;
        entity.PlayerName = data.name;
        entity.TargetPlayerName = data.targetName;
        entity.DonateNum = data.donateNum;
        entity.CurrentNum = data.obtainNum;
        entity.MaxNum = data.obtainMax;
        // A missing card is logged, but the entry is still returned with CardData null, so readers
        // must check it.
        CardData cardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardDataByTID(data.cardTId);
        entity.CardData = cardData;
        if (null == cardData)
        {
            GameLog.LogError(GameLog.GameLogType.Getting, "[Error]DonateCardLogData::GetData.cardData is not exist TID = " + data.cardTId);
        }
        entity.DateTime = DateTime.MinValue;
        // data.time counts seconds from the 1970 epoch. The epoch is converted to the local time
        // zone before the seconds are added, so DateTime ends up as a local time.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        entity.DateTime = startTime.AddSeconds(data.time);

        // Entries whose pId matches the logged-in player are that player's own donations; every
        // other entry counts as a request.
        if (data.pId == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            entity.LogType = CardLogType.Donate;
        }
        else
        {
            entity.LogType = CardLogType.Require;
        }

        return entity;
    }
}
