/*
 * Hosts one chat entry and swaps its visual child to match the entry's content type. SetInfo picks
 * a template by ChatType. RefreshItem then reuses the current child if its runtime type already
 * matches; otherwise it destroys that child and instantiates the template under this slot. The
 * child is then filled from the entry's payload. The slot remembers the child in _chatBase and the
 * last entry in _oldData, and RefreshTimer forwards to whichever child is current.
 */
using UnityEngine;
using DortaZo;

public class ChatSlot : ChatBase {
    #region


    [SerializeField]
    GuildChatItem _guildChatItemTemplate;

    [SerializeField]
    GuildFriendlyBattleOrResultItem _guildFriendlyBattleOrResultItemTemplate;

    [SerializeField]
    GuildFriendlyBattleWaitItem _guildFriendlyBattleWaitItemTemplate;

    [SerializeField]
    GuildReqCardItem _guildReqCardItemTemplate;

    [SerializeField]
    GuildSysApplyItem _guildSysApplyItemTemplate;

    [SerializeField]
    GuildSysInfoItem _guildSysInfoItemTemplate;

    [SerializeField]
    GuildVideoShareItem _guildVideoShareItemTemplate;
    
    #endregion

    #region Public Methord

    /// <summary>
    /// A null entry, or a ChatType not listed below, leaves the current child and _oldData
    /// untouched. RefreshItem sets _oldData to data before it returns, so _oldData.Data in each
    /// case is the payload of the entry just passed in.
    /// </summary>
    public void SetInfo(ChatDataBase data) {
        if(null == data) {
            return;
        }

        switch(data.ChatType) {
            case GuildContentType.CHAT: {
                    GuildChatItem gi = RefreshItem<GuildChatItem>(data, _guildChatItemTemplate);
                    gi.SetInfo(_oldData.Data as GuildChat);
                } break;
            case GuildContentType.REQ_CARD: {
                    GuildReqCardItem gi = RefreshItem<GuildReqCardItem>(data, _guildReqCardItemTemplate);
                    gi.SetInfo(_oldData.Data as GuildReqCard);
                } break;
            case GuildContentType.VIDEO: {
                    GuildVideoShareItem gi = RefreshItem<GuildVideoShareItem>(data, _guildVideoShareItemTemplate);
                    gi.SetInfo(_oldData.Data as GuildVideoShareInfo);
                } break;
            case GuildContentType.APPLY: {
                    GuildSysApplyItem gi = RefreshItem<GuildSysApplyItem>(data, _guildSysApplyItemTemplate);
                    gi.SetInfo(_oldData.Data as GuildSysInfo);
                } break;
            case GuildContentType.FIGHT_REQ: {
                    GuildFriendlyBattleWaitItem gi = RefreshItem<GuildFriendlyBattleWaitItem>(data, _guildFriendlyBattleWaitItemTemplate);
                    gi.SetInfo(_oldData.Data as GuildFightReqInfo);
                } break;
            // Ongoing and finished friendly battles share one item type, so switching between them
            // reuses the existing child, and that item toggles its own areas by the payload's
            // type.
            case GuildContentType.FIGHT:
            case GuildContentType.FIGHT_FINISH: {
                    GuildFriendlyBattleOrResultItem gi = RefreshItem<GuildFriendlyBattleOrResultItem>(data, _guildFriendlyBattleOrResultItemTemplate);
                    gi.SetInfo(_oldData.Data as GuildFightInfo);
                } break;
            // All membership events render through the same system-info item.
            case GuildContentType.ADD:
            case GuildContentType.LEAVE:
            case GuildContentType.KICK:
            case GuildContentType.PROMOTE:
            case GuildContentType.DEMOTE:
            case GuildContentType.RATIFY:
            case GuildContentType.REFUSE: {
                    GuildSysInfoItem gi = RefreshItem<GuildSysInfoItem>(data, _guildSysInfoItemTemplate);
                    gi.SetInfo(data.Data as GuildSysInfo);
                } break;

        }
    }

    #endregion

    #region Private Methord

    /// <summary>
    /// 刷新子项目
    /// </summary>
    /// <typeparam name="T">类型</typeparam>
    /// <param name="newData">数据</param>
    /// <param name="template">模板</param>
    T RefreshItem<T>(ChatDataBase newData, ChatBase template) where T : ChatBase {

        bool isCreate = true;

        // Example: the slot holds a GuildChatItem and a FIGHT entry arrives. The type check fails,
        // so the chat item is destroyed at once and a battle item is instantiated. A later FIGHT
        // or FIGHT_FINISH entry then reuses that battle item.
        if(null != _chatBase) {
            if(!_chatBase.GetType().Equals(typeof(T))) {
                // DestroyImmediate removes the old child during this same call, so it never sits
                // beside the new one under the slot.
                DestroyImmediate(_chatBase.gameObject);
                isCreate = true;
            } else {
                isCreate = false;
            }
        }

        if(isCreate == true) {
            // The clone is reparented with zero local position and unit local scale, so it sits at
            // the slot's origin wherever the template was placed.
            _chatBase = Instantiate(template) as T;
            Transform t = _chatBase.transform;
            t.SetParent(transform);
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;
        }

        _oldData = newData;

        
        return _chatBase as T;
    }
    #endregion

    #region ChatBase




    /// <summary>
    /// Does nothing until SetInfo has created a child.
    /// </summary>
    public override void RefreshTimer() {
        if (null != _chatBase) {
            _chatBase.RefreshTimer();
        }
    }
    #endregion

    #region Private Field

    /// <summary>
    /// The one child currently shown; its runtime type decides whether RefreshItem can reuse it.
    /// </summary>
    ChatBase _chatBase;

    ChatDataBase _oldData;


    #endregion
}
