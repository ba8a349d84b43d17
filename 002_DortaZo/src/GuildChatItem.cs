/*
 * Shows one player chat message, choosing the self or other background by comparing the sender's
 * ID with the local player's, and opens a player info menu when tapped.
 */
using UnityEngine;
using DortaZo;

public class GuildChatItem : ChatBase {

    #region Public Methord

    public void SetInfo(GuildChat gcData) {
        // Stored first because RefreshTimer, called below and later by ChatSlot, reads the time
        // from it.
        _gcData = gcData;

        _nameLabel.text = gcData.name;
        _contentLabel.text = gcData.content;

        // The member level enum is passed as its int value to the localization lookup.
        _workLabel.text = LocalizationManager.Get_GuildMemberLV((int)gcData.memberLv);
        bool showSelfBG = gcData.pId == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID;
        _background_Self.SetActive(showSelfBG);
        _background_Other.SetActive(!showSelfBG);


        RefreshTimer();

        // Assigning onClick replaces any handler from an earlier SetInfo, so a reused item opens
        // the menu only for the latest message.
        UIEventListener.Get(gameObject).onClick = delegate(GameObject go) {
            InfoMenuBoard.Open(_nameLabel.transform.position, gcData.name, gcData.pId, 0, showSelfBG);
        };
    }

    #endregion

    #region ChatBase

    public override void RefreshTimer() {
        // Relies on SetInfo having stored _gcData; before that call the field is null.
        _timerLabel.text = GameTools.TimestampToStr(_gcData.time);
    }

    #endregion

    #region Serialize Field

    [SerializeField]
    UILabel _nameLabel;

    [SerializeField]
    UILabel _contentLabel;

    [SerializeField]
    UILabel _workLabel;

    [SerializeField]
    UILabel _timerLabel;

    [SerializeField]
    GameObject _background_Self;

    [SerializeField]
    GameObject _background_Other;

    #endregion

    #region Private Field

    GuildChat _gcData;

    #endregion

}
