/*
 * Wraps one guild message of any of six network types in a uniform record holding its index, time,
 * content type and filter tab. GetData copies the three shared fields from the concrete message,
 * then derives the tab through GuildContentTypeToChatFiltrateType. The manager keys and sorts its
 * message list on these records.
 */
using System;

/// <summary>
/// 聊天数据基类。
/// </summary>
public class ChatDataBase
{
    #region Ctor

    /// <summary>
    /// Private, so records come only from GetData, which either fills every field from a recognised
    /// message or returns null.
    /// </summary>
    private ChatDataBase() { }

    #endregion

    #region Public Fields

    public int Index { get; private set; }

    public object Data { get; private set; }

    public DortaZo.GuildContentType ChatType { get; private set; }

    public ChatFiltrateType TabType { get; private set; }

    /// <summary>
    /// Timestamp copied from the message; the manager sorts ascending on it, then on Index.
    /// </summary>
    public int Timer { get; private set; }

    /// <summary>
    /// 获取数据。
    /// </summary>
    public static ChatDataBase GetData(object chatData)
    {
        if (chatData == null)
        {
            return null;
        }

        var data = new ChatDataBase();
        data.Data = chatData;
        data.Index = -1;

        var dataType = chatData.GetType();

        // Types are matched exactly with Equals, so a subclass of a listed message type falls
        // through to the error branch instead of being accepted.
        if (dataType.Equals(typeof(DortaZo.GuildReqCard)))
        {
            var d = chatData as DortaZo.GuildReqCard;
            data.Timer = d.time;
            data.ChatType = d.type;
            data.Index = d.index;
        }
        else if (dataType.Equals(typeof(DortaZo.GuildChat)))
        {
            var d = chatData as DortaZo.GuildChat;
            data.Timer = d.time;
            data.ChatType = d.type;
            data.Index = d.index;
        }
        else if (dataType.Equals(typeof(DortaZo.GuildSysInfo)))
        {
            var d = chatData as DortaZo.GuildSysInfo;
            data.Timer = d.time;
            data.ChatType = d.type;
            data.Index = d.index;
        }
        else if (dataType.Equals(typeof(DortaZo.GuildVideoShareInfo)))
        {
            var d = chatData as DortaZo.GuildVideoShareInfo;
            data.Timer = d.time;
            data.ChatType = d.type;
            data.Index = d.index;
        }
        else if (dataType.Equals(typeof(DortaZo.GuildFightReqInfo)))
        {
            var d = chatData as DortaZo.GuildFightReqInfo;
            data.Timer = d.time;
            data.ChatType = d.type;
            data.Index = d.index;
        }
        else if (dataType.Equals(typeof(DortaZo.GuildFightInfo)))
        {
            var d = chatData as DortaZo.GuildFightInfo;
            data.Timer = d.time;
            data.ChatType = d.type;
            data.Index = d.index;
        }
        else
        {
            // Any other runtime type is logged and rejected with null, so it never reaches the
            // chat map.
            UnityEngine.Debug.LogError("[Error]ChatDataBase::ChatDataBase. Data is not untreated. Data Type = " + dataType);
            return null;
        }

        // The tab is derived only after a branch has set ChatType; e.g. a GuildFightInfo whose
        // type is FIGHT lands in the System tab.
        data.TabType = GuildContentTypeToChatFiltrateType(data.ChatType);

        return data;
    }

    public static ChatFiltrateType GuildContentTypeToChatFiltrateType(DortaZo.GuildContentType chatType)
    {
        switch (chatType)
        {
            // CHAT, REQ_CARD and VIDEO each get their own tab; the twelve membership and fight
            // types below all fold into System.
            case DortaZo.GuildContentType.CHAT: 
                return ChatFiltrateType.Chat;
            case DortaZo.GuildContentType.REQ_CARD: 
                return ChatFiltrateType.Request;
            case DortaZo.GuildContentType.VIDEO: 
                return ChatFiltrateType.Video;

            case DortaZo.GuildContentType.ADD:
            case DortaZo.GuildContentType.LEAVE:
            case DortaZo.GuildContentType.KICK:
            case DortaZo.GuildContentType.PROMOTE:
            case DortaZo.GuildContentType.DEMOTE:
            case DortaZo.GuildContentType.APPLY:
            case DortaZo.GuildContentType.RATIFY:
            case DortaZo.GuildContentType.REFUSE:
            case DortaZo.GuildContentType.FIGHT_REQ:
            case DortaZo.GuildContentType.FIGHT:
            case DortaZo.GuildContentType.FIGHT_FINISH:
            case DortaZo.GuildContentType.CURRENT_LEADER:
                return ChatFiltrateType.System;
            // Unlisted types log and return All; such records then appear only in the unfiltered
            // list, because GetChatDatas copies every record for All and no other filter equals
            // All.
            default:
                UnityEngine.Debug.LogError("[Error]ChatDataBase::GuildContentTypeToChatFiltrateType. GuildContentType is not untreated. Type = " + chatType);
                return ChatFiltrateType.All;
        }
    }

    #endregion
}
