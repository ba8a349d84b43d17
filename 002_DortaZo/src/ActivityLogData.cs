/*
 * Turns one server battle record into a read-only log entry seen from a given user's side. GetData
 * copies the record's id, stamp and trophy change. It then uses the two-entry fighter list to pick
 * which fighter is the player and which is the opponent, converts each through Formatfactory and
 * computes the star difference.
 */
using ProtoBuf;
using System;
using UnityEngine;

public class ActivityLogData : IWithID
{
    #region member

    #endregion

    #region property

    public int ID
    {
        get;
        private set;
    }

    public string RecordID
    {
        get;
        private set;
    }

    public int LastTime
    {
        get;
        private set;
    }

    public int WinState
    {
        get;
        private set;
    }

    public int GetTropy
    {
        get;
        private set;
    }

    public int UserID
    {
        get;
        private set;
    }

    public ObjectData PlayerRecordUser
    {
        get;
        private set;
    }

    public ObjectData EnemyRecordUser
    {
        get;
        private set;
    }

    public DortaZo.RecordTitleData RecordTitleData
    {
        get;
        private set;
    }

    public ObjectData NpcObjectData
    {
        get;
        private set;
    }

    /// <summary>
    /// The index becomes ID, and the raw record is kept in RecordTitleData alongside the copied
    /// fields.
    /// </summary>
    public static ActivityLogData GetData(int index, DortaZo.RecordTitleData data, int userID)
    {
        ActivityLogData entity = new ActivityLogData();

        entity.RecordTitleData = data;
        entity.ID = index;
        entity.RecordID = data.id;
        entity.LastTime = data.stamp;
        entity.GetTropy = data.gettropy;
        entity.UserID = userID;

        // With fewer than two fighters, both sides stay null, WinState is 0 and NpcObjectData
        // keeps its default null.
        if (2 <= data.fighters.Count)
        {
            // Any userID that is not fighters[0]'s falls into the else branch, which treats
            // fighters[1] as the player without checking its userid.
            if (userID == data.fighters[0].userid)
            {
                entity.PlayerRecordUser = Formatfactory.GetRecordData(data.fighters[0]);
                entity.EnemyRecordUser = Formatfactory.GetRecordData(data.fighters[1]);
                // Own stars minus the opponent's: 3 against 1 gives 2, so a positive value means
                // the player finished ahead, zero a tie and negative behind.
                entity.WinState = data.fighters[0].winstar - data.fighters[1].winstar;
                // NPC info is built only when the opponent carries npcext; otherwise NpcObjectData
                // stays null.
                entity.NpcObjectData = null != data.fighters[1].npcext ? Formatfactory.GetNpcInfo(data.fighters[1]) : null;
            }
            else
            {
                entity.PlayerRecordUser = Formatfactory.GetRecordData(data.fighters[1]);
                entity.EnemyRecordUser = Formatfactory.GetRecordData(data.fighters[0]);
                entity.WinState = data.fighters[1].winstar - data.fighters[0].winstar;
                entity.NpcObjectData = null != data.fighters[0].npcext ? Formatfactory.GetNpcInfo(data.fighters[0]) : null;
            }
        }
        else
        {
            entity.PlayerRecordUser = null;
            entity.EnemyRecordUser = null;
            entity.WinState = 0;
        }
        return entity;
    }

    #endregion
}
