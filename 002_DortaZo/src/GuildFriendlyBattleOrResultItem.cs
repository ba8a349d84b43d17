/*
 * Shows a friendly battle entry that is either in progress or finished. The payload's type toggles
 * the battling and result areas and the tag text. When the record holds at least two fighters, the
 * first fills the left side and the second the right. The info button opens the versus result
 * board for the record, and each side's area opens a player info menu, while RefreshTimer redraws
 * the time stored by SetInfo.
 */
using UnityEngine;
using DortaZo;

public class GuildFriendlyBattleOrResultItem : ChatBase {

    #region Public Methord

    public override void RefreshTimer() {
        _tiemrLabel.text = GameTools.TimestampToStr(_timestamp);
    }

    /// <summary>
    /// Any type other than FIGHT or FIGHT_FINISH yields an empty tag.
    /// </summary>
    string GetTagInfoStr(GuildContentType type) {
        switch(type) {
            case GuildContentType.FIGHT: {
                return GameTools.ToLanguage("FriendlyFighting");
            }
            case GuildContentType.FIGHT_FINISH: {
                return GameTools.ToLanguage("FriendlyBattleResult");
            }
        }

        return string.Empty;
    }

    public void SetInfo(GuildFightInfo gfData) {
        _timestamp = gfData.time;
        // For any other type, both areas stay hidden.
        _battleingArea.SetActive(gfData.type == GuildContentType.FIGHT);
        _resultArea.SetActive(gfData.type == GuildContentType.FIGHT_FINISH);
        _tagInfoLabel.text = GetTagInfoStr(gfData.type);
        // The handlers are bound before the fighter check, so the buttons still respond when the
        // player sides are skipped.
        UIEventListener.Get(_infoBtn).onClick = delegate(GameObject go) {
            VersusResultBoard.Show(gfData.record, GameTools.ToLanguage("FriendlyBattleResult"));
        };

        // The witness button only shows a fixed tip message.
        UIEventListener.Get(_witnessBattleBtn.gameObject).onClick = delegate(GameObject go) {
            MessageTips.Show("功能暂未开放");
        };

        // With no record, no fighter list or fewer than two fighters, the side labels keep
        // whatever a previous entry left in them.
        if(null == gfData.record || null == gfData.record.fighters || gfData.record.fighters.Count < 2) {
            return;
        }

        // Both sides show the same gettropy value from the record. The left side gets isRight
        // false and the right side true, and this flag is passed through to the info menu.
        SetPlayerInfo(_leftPlayerArea, _leftNameLabel, _leftGuildNameLabel, _leftScoreLabel, _leftGuildIcon, gfData.record.fighters[0], gfData.record.gettropy, false);
        SetPlayerInfo(_rightPlayerArea, _rightNameLabel, _rightGuildNameLabel, _rightScoreLabel, _rightGuildIcon, gfData.record.fighters[1], gfData.record.gettropy, true);
    }

    void SetPlayerInfo(GameObject area, UILabel nameLabel, UILabel guildNameLabel, UILabel scoreLabel, UISprite guildIcon, RecordUserData ruData, int gettropy, bool isRight) {
        // A null fighter leaves that side's labels and click handler as they were.
        if(null == ruData) {
            return;
        }
        nameLabel.text = ruData.uname;
        guildNameLabel.text = ruData.guildname;
        guildIcon.spriteName = GameTools.ToGuildIconName(ruData.guildicon);
        scoreLabel.text = gettropy.ToString();

        UIEventListener.Get(area).onClick = delegate(GameObject go) {
            InfoMenuBoard.Open(area.transform.position, ruData, isRight);
        };
    }
    #endregion

    #region Serialize Field

    [SerializeField]
    UILabel _tagInfoLabel;

    [SerializeField]
    UILabel _leftNameLabel;

    [SerializeField]
    UILabel _leftGuildNameLabel;

    [SerializeField]
    UILabel _leftScoreLabel;

    [SerializeField]
    UILabel _rightNameLabel;

    [SerializeField]
    UILabel _rightGuildNameLabel;

    [SerializeField]
    UILabel _rightScoreLabel;

    [SerializeField]
    UILabel _tiemrLabel;

    [SerializeField]
    UISprite _leftGuildIcon;

    [SerializeField]
    UISprite _rightGuildIcon;

    [SerializeField]
    GrayButton _witnessBattleBtn;

    [SerializeField]
    GameObject _resultArea;

    [SerializeField]
    GameObject _battleingArea;

    [SerializeField]
    GameObject _infoBtn;

    [SerializeField]
    GameObject _leftPlayerArea;

    [SerializeField]
    GameObject _rightPlayerArea;

    #endregion

    #region Private Field

    int _timestamp;

    #endregion
}
