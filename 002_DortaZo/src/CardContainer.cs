/*
 * Shows one guild card-donation request as a chat row and lets the local player donate to it.
 * SetInfo caches the request's ObjectData and card, fills the labels and buttons, then asks
 * GuildManager whether donation is allowed. The answer turns the donate button green with a send
 * action, or gray with a tip. While the row is enabled it listens for card-data changes,
 * donation-limit broadcasts, availability rechecks and donate effects, and Update refreshes the
 * elapsed-time label once a second. RequestCardData is a plain holder for the fields of such a
 * request.
 */
using UnityEngine;
using System;
using DortaZo;

/// <summary>
/// 捐贈卡片條
/// </summary>
public class RequestCardContainer : ChatContainer
{
    [SerializeField]
    GameObject btn_info;
    [SerializeField]
    GuildDonationInfoPanel pn_donation;

    [SerializeField]
    UILabel tag_isRequesting;
    [SerializeField]
    UILabel lb_name;
    [SerializeField]
    UISprite sp_icon;


    [SerializeField]
    UILabel lb_gotCount;
    [SerializeField]
    UILabel lb_alreadyDona;
    [SerializeField]
    UILabel lb_time;


    [SerializeField]
    GameObject btn_donation;
    [SerializeField]
    UITabBtn tab_canDonation;
    [SerializeField]
    UILabel tag_cantDona;
    [SerializeField]
    UILabel lb_candonatime;

    [SerializeField]
    UILabel tag_haveCount;
    [SerializeField]
    UILabel lb_haveCount;
    [SerializeField]
    GameObject bgMask;
    [SerializeField]
    UIProgressBar pb_gotCount;



    /// <summary>
    /// Stays -1 until SetInfo runs; PlayEffect ignores broadcasts while it is -1 or while it
    /// differs from the broadcast index.
    /// </summary>
    int _containerIndex = -1;

    /// <summary>
    /// Empty means donation is allowed; any other value is the message the gray button shows.
    /// </summary>
    string cantDonateInfo = string.Empty;
    /// <summary>
    /// Counts the donate requests sent from this row since the last InitDataFormat; each click
    /// compares it with GuildManager's cap.
    /// </summary>
    int hitCount;
    int gotCount;
    int limitCount;

    int cardID;
    int cardTID;
    CardData cardData;

    /// <summary>
    /// Absolute time between server time and the request's start, recomputed each second by Update.
    /// </summary>
    TimeSpan t;
    int limit; // 捐贈上限
    /// <summary>
    /// Seconds summed since the last per-second refresh in Update.
    /// </summary>
    float oneSec;


    /// <summary>
    /// Each listener added here is removed in OnDisable with the same name and handler, so a
    /// disabled row no longer reacts to these broadcasts.
    /// </summary>
    void OnEnable()
    {
        Summoner.Messenger.AddListener(GameTools.ToName(MsgName.Common_CardDataChange), DataChangeEvent);
        Summoner.Messenger<int, bool>.AddListener(GameTools.ToName(MsgName.GuildMgr_DonateBeLimited), SetDonateState);
        Summoner.Messenger.AddListener(GameTools.ToName(MsgName.GuildMgr_CheckAvaliable), CheckDonationAvailable);
        Summoner.Messenger<DataType, Vector3>.AddListener(GameTools.ToName(MsgName.GuildMgr_DonateCardShowEffect), PlayEffect);
    }

    void OnDisable()
    {
        Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.Common_CardDataChange), DataChangeEvent);
        Summoner.Messenger<int, bool>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_DonateBeLimited), SetDonateState);
        Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.GuildMgr_CheckAvaliable), CheckDonationAvailable);
        Summoner.Messenger<DataType, Vector3>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_DonateCardShowEffect), PlayEffect);
    }

    /// <summary>
    /// Order matters: InitDataFormat sets data, cardData and t, and SetLabels, SetBtns and
    /// CheckDonationAvailable all read them.
    /// </summary>
    public override void SetInfo(ObjectData data)
    {
        _containerIndex = data.QueryInt(GameTools.ToName(DisplayType.Index));
        InitDataFormat(data);
        SetLabels();
        SetBtns();
        CheckDonationAvailable();
    }

    /// <summary>
    /// The Vector3 packs three ints: x is the request index, y the sender's UID and z the card TID,
    /// and the float-to-int casts truncate. Only the row whose index matches plays the effect,
    /// which starts from its donate button.
    /// </summary>
    void PlayEffect(DataType type, Vector3 info)
    {
        int index = (int)info.x;
        if (_containerIndex == -1 || _containerIndex != index)
            return;

        int fromUID = (int)info.y;
        int tid = (int)info.z;
        int level = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Level_I);

        GameMgr.Instance.PlayGetEffect(type, fromUID, tid, btn_donation.transform.position, level);
    }

    void InitDataFormat(ObjectData data)
    {
        // Resetting hitCount gives a reused row a fresh click count for the new request.
        hitCount = 0;
        cantDonateInfo = string.Empty;

        this.data = data;
        cardID = data.QueryInt(GameTools.ToName(DisplayType.CardID));
        cardTID = data.QueryInt(GameTools.ToName(DisplayType.TID));
        cardData = GameMgr.Instance.GetCardData(cardID, cardTID);

        // Duration makes the span non-negative: server time 1090 with start 1000 gives 90 seconds,
        // and so does the reverse.
        t = TimeSpan.FromSeconds(GameMgr.Instance.ServerTime - data.QueryInt(GameTools.ToName(DisplayType.StartTime))).Duration();
    }

    void SetLabels()
    {
        // The already-donated label is cleared when the request belongs to the local player or
        // carries InstanceID 0; otherwise it keeps its text.
        if (data.QueryInt(GameTools.ToName(DisplayType.InstanceID_I)) == GameMgr.Instance.PlayerID ||
            data.QueryInt(GameTools.ToName(DisplayType.InstanceID_I)) == 0)
        {
            lb_alreadyDona.text = string.Empty;
        }

        Index = data.QueryInt(GameTools.ToName(DisplayType.Index));
        lb_name.text = data.QueryString(GameTools.ToName(DisplayType.Name_S));
        tag_haveCount.text = LocalizationManager.GuildChat_YouHave;
        // The ago suffix is added only from 60 seconds on: 45 seconds shows just the time, while
        // 90 seconds shows the time plus the suffix.
        lb_time.text = GameTools.GetTimeBySec((int)t.TotalSeconds, true) + (t.TotalSeconds >= 60 ? LocalizationManager.GENERAL_TIME_AGO : string.Empty);
        gotCount = data.QueryInt(GameTools.ToName(DisplayType.Obtain));
        limitCount = data.QueryInt(GameTools.ToName(DisplayType.ObtainLimit));
        lb_gotCount.text = gotCount + "/" + limitCount;
        // Float division: 3 obtained against a limit of 10 gives a bar value of 0.3.
        pb_gotCount.value = (float)gotCount / (float)limitCount;
    }

    void SetBtns()
    {
        // cardData is null when GetCardData found no owned card. The count then shows 0, and the
        // icon and upgrade total come from the template looked up by TID, if one exists.
        if (cardData == null)
        {
            CardData tData = GameMgr.Instance.GetCardDataByTID(cardTID);
            // The [cc66bb]...[-] markup colours only the owned count; with no template the text is
            // just the coloured 0.
            lb_haveCount.text = "[cc66bb]0[-]" + (tData != null ? "/" + tData.UpgradeNumger : string.Empty);
            if (tData != null)
                sp_icon.spriteName = tData.TIcon;

            // The two cases open the card board differently: by TID here, and by the CardData
            // object in the owned case.
            UIEventListener.Get(sp_icon.gameObject).onClick = delegate
            {
                CardInfoBoard.Show(cardTID);
            };
        }
        else
        {
            lb_haveCount.text = "[cc66bb]" + cardData.Number + "[-]/" + cardData.UpgradeNumger;
            sp_icon.spriteName = cardData.TIcon;

            UIEventListener.Get(sp_icon.gameObject).onClick = delegate
            {
                CardInfoBoard.Show(cardData, Vector3.zero, false);
            };
        }

        // Moves pn_donation to this row's position and flips its active state, so a second click
        // hides it again.
        UIEventListener.Get(btn_info).onClick = delegate
            {
                pn_donation.transform.position = transform.position;
                pn_donation.gameObject.SetActive(!pn_donation.gameObject.activeSelf);
            };

        UIEventListener.Get(bgMask.gameObject).onClick = delegate
        {
            InfoMenuBoard.Open(bgMask.transform.position, data, true);
        };
    }

    public void ChangeMyCount()
    {

    }

    /// <summary>
    /// GuildManager returns an empty string when the player may donate and a reason otherwise; the
    /// reason is kept for the gray button's tip.
    /// </summary>
    void CheckDonationAvailable()
    {
        cantDonateInfo = string.Empty;

        cantDonateInfo = GuildManager.Instance.CheckDonationAvailable(data);

        if (cantDonateInfo == string.Empty)
        {
            SetDonateBtnOn();
        }
        else
        {
            SetDonateBtnOff();
        }
    }

    /// <summary>
    /// The tab is set to the opposite of tabstate; while the tab is false, Update shows the
    /// donation reset countdown.
    /// </summary>
    void SetDonateState(int resetDonaTime, bool tabstate)
    {
        tab_canDonation.Value = !tabstate;
    }

    /// <summary>
    /// Each click asks GuildManager for the current cap and sends a donate request only while
    /// hitCount is below it. With a cap of 1, the first click sends and later clicks do nothing
    /// until InitDataFormat resets hitCount.
    /// </summary>
    void SetDonateBtnOn()
    {
        if (btn_donation != null)
        {
            btn_donation.GetComponentInChildren<UISprite>().color = Color.green;
            UIEventListener.Get(btn_donation).onClick = delegate
            {
                // This local limitCount hides the field of the same name; the field still holds
                // the request's ObtainLimit.
                int limitCount = GuildManager.Instance.DonateBtnCountCheck(data);

                if (hitCount < limitCount)
                {
                    SocketClient.Instance.Send_C2S_DonateCard(data.QueryInt(GameTools.ToName(DisplayType.Index)));
                    hitCount++;
                }
            };
        }
    }

    void SetDonateBtnOff()
    {
        if (btn_donation != null)
        {
            btn_donation.GetComponentInChildren<UISprite>().color = Color.gray;
            // The tip reads cantDonateInfo at click time, so it shows the latest reason stored by
            // CheckDonationAvailable.
            UIEventListener.Get(btn_donation).onClick = delegate
            {
                MessageTips.Show(cantDonateInfo);
            };
        }
    }

    /// <summary>
    /// Runs on each card-data change: the owned count is re-read by TID, and the obtained label
    /// pairs the cached gotCount with a freshly queried limit. Availability is then checked again.
    /// </summary>
    void DataChangeEvent()
    {
        CardData cData = GameMgr.Instance.GetCardDataByTID(data.QueryInt(GameTools.ToName(DisplayType.TID)));
        if (cData != null)
        {
            lb_haveCount.text = "[cc66bb]" + cData.Number + "[-]/" + cData.UpgradeNumger;
            lb_gotCount.text = gotCount + "/" + data.QueryInt(GameTools.ToName(DisplayType.ObtainLimit));
        }
        else
        {
            Debug.LogError("CARD ID ERROR " + data.QueryInt(GameTools.ToName(DisplayType.TID)));
        }

        CheckDonationAvailable();

    }

    /// <summary>
    /// deltaTime is summed and the labels refresh once the sum reaches a second; oneSec is reset to
    /// 0, so any excess over the second is dropped.
    /// </summary>
    void Update()
    {
        oneSec += Time.deltaTime;
        if (oneSec >= 1)
        {
            // ServerTime is truncated to whole seconds before the start time is subtracted.
            t = TimeSpan.FromSeconds((int)GameMgr.Instance.ServerTime)
                - TimeSpan.FromSeconds(data.QueryInt(GameTools.ToName(DisplayType.StartTime)));
            t = t.Duration();
            lb_time.text = GameTools.GetTimeBySec((int)t.TotalSeconds, true) + (t.TotalSeconds >= 60 ? LocalizationManager.GENERAL_TIME_AGO : string.Empty);
            oneSec = 0;

            // The countdown is shown only while the tab is false, as set by SetDonateState.
            if (!tab_canDonation.Value)
            {
                lb_candonatime.text = GameTools.GetTimeBySec((int)GuildManager.Instance.donaResetTimer.TimeRemaining, false);
            }
        }
    }

    void RefreshTimer()
    {

    }
}

/// <summary>
/// 請求捐贈卡片聊天內容
/// </summary>
public class RequestCardData : ChatData
{
    public string name;
    public int gotCount;
    public int limitCount;
    public long playerID;
    public int alreadyDona;
    public int cardTID;
    public int time;
    /// <summary>
    /// 專屬來自server公會message index.
    /// </summary>
    public int index;

    /// <summary>
    /// Copies each argument into the field of the same name; the type inherited from ChatData is
    /// not set here.
    /// </summary>
    public RequestCardData(string name, int cardTID, int index, long playerID, int gotCount, int limitCount, int alreadyDona, int time)
    {
        this.name = name;
        this.cardTID = cardTID;
        this.index = index;
        this.playerID = playerID;
        this.gotCount = gotCount;
        this.limitCount = limitCount;
        this.alreadyDona = alreadyDona;
        this.time = time;
    }

}
