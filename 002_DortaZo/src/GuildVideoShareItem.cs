/*
 * Shows a shared battle recording in the guild list: poster name, share text, posting time and the
 * two fighters with their guild names and icons. Fighter 0 fills the left side and fighter 1 the
 * right, each clickable for a player menu, and the info button opens the result board for the
 * record.
 */
using System;
using UnityEngine;

/// <summary>
/// 公会录像分享条目。
/// </summary>
public class GuildVideoShareItem : ChatBase
{
    #region Public Fields

    #region UI Fields

    [SerializeField]
    private UILabel _nameLabel = null;

    [SerializeField]
    private UILabel _contentLabel = null;

    [SerializeField]
    private UILabel _leftNameLabel = null;

    [SerializeField]
    private UILabel _rightNameLabel = null;

    [SerializeField]
    private UILabel _leftGuildNameLabel = null;

    [SerializeField]
    private UILabel _rightGuildNameLabel = null;

    [SerializeField]
    private UILabel _timerLabel = null;

    [SerializeField]
    private UISprite _leftGuildIcon = null;

    [SerializeField]
    private UISprite _rightGuildIcon = null;

    [SerializeField]
    private GameObject _leftPlayerArea = null;

    [SerializeField]
    private GameObject _rightPlayerArea = null;

    [SerializeField]
    private GameObject _infoBtn = null;

    [SerializeField]
    private GrayButton _watchBtn = null;

    #endregion

    /// <summary>
    /// 设置信息。
    /// </summary>
    public void SetInfo(DortaZo.GuildVideoShareInfo gvsData)
    {
        if (gvsData == null)
        {
            return;
        }

        // Stored before RefreshTimer, which formats it.
        _timestamp = gvsData.time;
        
        _nameLabel.text = gvsData.name;
        _contentLabel.text = gvsData.shareContent;

        RefreshTimer();

        // Needs a record with at least two fighters; otherwise only the name, text and time are
        // updated, and the player areas and info button keep whatever they showed before.
        if (gvsData.record == null || gvsData.record.fighters == null || gvsData.record.fighters.Count < 2)
        {
            return;
        }

        SetPlayerInfo(_leftPlayerArea, _leftNameLabel, _leftGuildNameLabel, _leftGuildIcon, gvsData.record.fighters[0], false);
        // The isRight flag, false for index 0 and true for index 1, is passed on to the player
        // menu.
        SetPlayerInfo(_rightPlayerArea, _rightNameLabel, _rightGuildNameLabel, _rightGuildIcon, gvsData.record.fighters[1], true);

        SetBtnEvent(gvsData.record);
    }

    /// <summary>
    /// 刷新计时器。
    /// </summary>
    public override void RefreshTimer()
    {
        _timerLabel.text = GameTools.TimestampToStr(_timestamp);
    }

    #endregion

    #region Private Fields

    private int _timestamp;

    #endregion

    #region Private Methods

    private void SetPlayerInfo(GameObject area, UILabel nameLabel, UILabel guildNameLabel, UISprite guildIcon, DortaZo.RecordUserData ruData, bool isRight)
    {
        // A null fighter leaves that side's labels and click handler unchanged.
        if (ruData == null)
        {
            return;
        }

        nameLabel.text = ruData.uname;
        guildNameLabel.text = ruData.guildname;
        guildIcon.spriteName = GameTools.ToGuildIconName(ruData.guildicon);

        UIEventListener.Get(area).onClick = (go) =>
        {
            // The handler captures ruData and isRight, so the menu opens for the fighter set on
            // the latest call.
            InfoMenuBoard.Open(area.transform.position, ruData, isRight);
        };
    }

    /// <summary>
    /// 设置按钮事件。
    /// </summary>
    private void SetBtnEvent(DortaZo.RecordTitleData recordTitleData)
    {
        UIEventListener.Get(_infoBtn).onClick = (go) =>
        {
            VersusResultBoard.Show(recordTitleData, GameTools.ToLanguage("BattleResult"));
        };
    }

    #endregion
}
