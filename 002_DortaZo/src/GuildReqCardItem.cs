/*
 * Renders a guild card-request entry: requester name, countdown from the message time,
 * obtained-over-maximum progress, card icon and rarity frame, and either a penalty notice or the
 * donation area. SetInfo stores the timestamp and manager, fills the labels, then wires the info
 * and donate buttons and picks which area shows. RefreshTimer can be called again later to redraw
 * the time from the stored timestamp.
 */
using UnityEngine;

/// <summary>
/// 公会请求词条。
/// </summary>
public class GuildReqCardItem : ChatBase
{
    #region Public Fields

    #region UI Fields

    [SerializeField]
    private UISprite _cardQualitySprite = null;

    [SerializeField]
    private UISprite _cardIconSprite = null;

    /// <summary>
    /// 因跳槽受到的惩罚时间提示标签。
    /// </summary>
    [SerializeField]
    private UILabel _jobHoppingPenaltyTimeLabel = null;

    /// <summary>
    /// 已获取数量标签
    /// </summary>
    [SerializeField]
    private UILabel _gotCountLabel = null;

    /// <summary>
    /// 倒计时标签。
    /// </summary>
    [SerializeField]
    private UILabel _timerLabel = null;

    /// <summary>
    /// 名前提示标签。
    /// </summary>
    [SerializeField]
    private UILabel _nameLabel = null;

    /// <summary>
    /// 因跳槽受到的惩罚时间区域。
    /// </summary>
    [SerializeField]
    private GameObject _jobHoppingPenaltyTimeArea = null;

    /// <summary>
    /// 可捐赠区域。
    /// </summary>
    [SerializeField]
    private GameObject _canDonationArea = null;

    /// <summary>
    /// 信息按钮。
    /// </summary>
    [SerializeField]
    private GameObject _infoBtn = null;

    /// <summary>
    /// 捐赠按钮。
    /// </summary>
    [SerializeField]
    private GrayButton _donationBtn = null;

    /// <summary>
    /// 接受量条。
    /// </summary>
    [SerializeField]
    private UISlider _receiveBar = null;

    #endregion

    /// <summary>
    /// 设置信息。
    /// </summary>
    public void SetInfo(DortaZo.GuildReqCard grcData)
    {
        if (grcData == null)
        {
            return;
        }

        // Cached because the button handlers and RefreshShowInfo read it after SetInfo returns.
        _manager = SingletonMonoBehaviour<Guild_Manager>.Instance;

        // Must be set before RefreshTimer, which formats this field.
        _timestamp = grcData.time;

        _nameLabel.text = grcData.name;

        RefreshTimer();

        _gotCountLabel.text = grcData.obtainNum + "/" + grcData.obtainMax;

        // Float division, e.g. 3 of 5 gives 0.6; an obtainMax of 0 yields NaN or infinity rather
        // than an exception.
        _receiveBar.value = (float)grcData.obtainNum / (float)grcData.obtainMax;

        var cData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(grcData.cardId, grcData.cardTId);

        _cardIconSprite.spriteName = cData.TIcon;
        _cardQualitySprite.spriteName = GameTools.GetRarityName(cData.TRarity);

        _jobHoppingPenaltyTimeLabel.text = _manager.GetJobHoppingPenaltyTimeStr();

        SetBtnEvent(grcData, cData);

        RefreshShowInfo(grcData, cData);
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

    private Guild_Manager _manager = null;

    private int _timestamp;

    #endregion

    #region Private Methods

    /// <summary>
    /// 设置按钮事件。
    /// </summary>
    private void SetBtnEvent(DortaZo.GuildReqCard grcData, CardData cData)
    {
        // The tip stays open while the button is held and closes on release.
        UIEventListener.Get(_infoBtn).onPress = (go, isPress) =>
        {
            if (isPress)
            {
                TextTipBoard.Show(go, _manager.GetRequestCardInfoText(grcData, cData));
            }
            else
            {
                TextTipBoard.CloseEvent();
            }
        };

        UIEventListener.Get(_donationBtn.gameObject).onClick = (go) =>
        {
            // Checked again at click time with messages enabled; only when it passes is the
            // request's index sent for donation.
            if (_manager.CanDonateCard(cData, true))
            {
                SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_DonateCard(grcData.index);
            }
        };
    }

    /// <summary>
    /// 刷新显示信息。
    /// </summary>
    private void RefreshShowInfo(DortaZo.GuildReqCard grcData, CardData cData)
    {
        // The two areas are mutually exclusive; with the manager as shown this is always false, so
        // the donation area is the one displayed.
        bool canShowJobHoppingPenaltyArea = _manager.CanShowJobHoppingPenaltyArea();
        _jobHoppingPenaltyTimeArea.SetActive(canShowJobHoppingPenaltyArea);
        _canDonationArea.SetActive(!canShowJobHoppingPenaltyArea);

        // Greys the button when CanDonateCard fails; for any non-null card the manager returns
        // true.
        _donationBtn.Value = _manager.CanDonateCard(cData);
    }

    #endregion
}
