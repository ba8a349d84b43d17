/*
 * Builds one mail entry from either a normal server mail or a PVE mail. It keeps the ID, the mail
 * type, the received flag and a formatted info object produced by Formatfactory.
 */
using Summoner;
using UnityEngine;
using ProtoBuf;

public class MailDetailData : IWithID
{
    public int ID
    {
        get;
        private set;
    }

    public ObjectData MailInfoData
    {
        get;
        private set;
    }

    public DortaZo.MailType MyMailType
    {
        get;
        private set;
    }

    public bool IsReceived
    {
        get;
        private set;
    }

    public static MailDetailData GetData(DortaZo.MailInfo data)
    {
        MailDetailData entity = new MailDetailData();
        entity.ID = data.mailId;
        entity.MailInfoData = Formatfactory.GetMailInfoData(data);
        entity.MyMailType = data.mailType;
        entity.IsReceived = data.isReceived;
        return entity;
    }

    /// <summary>
    /// PVE mails take their ID from pveMailId and their received flag from isReceive.
    /// </summary>
    public static MailDetailData GetData(DortaZo.PVEDataDetail data)
    {
        MailDetailData entity = new MailDetailData();
        entity.ID = data.pveMailId;
        entity.MailInfoData = Formatfactory.GetPveMailInfoData(data);
        entity.MyMailType = data.mailType;
        entity.IsReceived = data.isReceive;
        return entity;
    }
}
