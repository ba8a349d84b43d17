/*
 * Chat list entry for guild content whose layout depends on the GuildType of its data. A VIDEO
 * entry shows the video part: it fills the main slot, share tag, owner and guest slots and wires
 * the buttons, with the info button opening VersusResultBoard for the same data. Fight request,
 * fight and finished fight entries hide the video part and hand the whole data to
 * FriendlyBattleItem. Update refreshes the elapsed-time label about once a second from server time
 * and the entry's StartTime. Any other type is only logged.
 */
using System;
using System.Collections.Generic;
using DortaZo;
using UnityEngine;

public class VideoContainer : ChatContainer
{
    #region
    //LeftPart
    [SerializeField]
    private SlotBase sb_main;

    [SerializeField]
    private UILabel tag_share;

    [SerializeField]
    private UITabBtn tab_watch;

    [SerializeField]
    private UISprite sp_bg;

    [SerializeField]
    private GameObject VideoSet;

    //RightPart
    [SerializeField]
    private GameObject _bg_owner;

    [SerializeField]
    private GameObject _bg_guest;

    [SerializeField]
    private GameObject btn_info;

    [SerializeField]
    private GameObject btn_watch;

    [SerializeField]
    private GameObject btn_cantWatch;

    [SerializeField]
    private UILabel lb_time;

    [SerializeField]
    private SlotBase _playerSlot;

    [SerializeField]
    private SlotBase _enemySlot;

    [SerializeField]
    private FriendlyBattleItem FriendlySet;

    private bool isMine;

    /// <summary>
    /// Last computed elapsed span between server time and the entry's StartTime.
    /// </summary>
    private TimeSpan t;

    /// <summary>
    /// Frame time accumulated since the last label update.
    /// </summary>
    private float oneSec;
    #endregion

    #region Method
    /// <summary>
    /// Stores the data and its Index before branching, so both layouts and Update work on the new
    /// entry.
    /// </summary>
    public override void SetInfo(ObjectData data)
    {
        this.data = data;
        Index = data.QueryInt(GameTools.ToName(DisplayType.Index));
        DebugXL.Log(data.QueryInt(GameTools.ToName(DisplayType.GuildType)) + "   GuildContentType");
        if ((DortaZo.GuildContentType)data.QueryInt(GameTools.ToName(DisplayType.GuildType)) == DortaZo.GuildContentType.VIDEO)
        {
            VideoSet.SetActive(true);
            FriendlySet.gameObject.SetActive(false);
            // Expects ObjectData_List with owner at 0 and guest at 1, the same layout
            // VersusResultBoard reads.
            List<ObjectData> datas = data.QueryList<ObjectData>(GameTools.ToName(DisplayType.ObjectData_List));
            ObjectData _ownerData = datas[0];
            ObjectData _guestData = datas[1];
            SetLabel(_ownerData, _guestData);
            SetOwnerInfo(_ownerData);
            SetGuestInfo(_guestData);
            SetBtnEvent(_ownerData, _guestData);
            // Only the video layout assigns bg, pointing it at the video part's sprite.
            bg = sp_bg;
        }
        else if ((DortaZo.GuildContentType)data.QueryInt(GameTools.ToName(DisplayType.GuildType)) == DortaZo.GuildContentType.FIGHT_REQ
             || (DortaZo.GuildContentType)data.QueryInt(GameTools.ToName(DisplayType.GuildType)) == DortaZo.GuildContentType.FIGHT
             || (DortaZo.GuildContentType)data.QueryInt(GameTools.ToName(DisplayType.GuildType)) == DortaZo.GuildContentType.FIGHT_FINISH)
        {
            VideoSet.SetActive(false);
            FriendlySet.gameObject.SetActive(true);
            FriendlySet.SetInfo(data);
        }
        else
        {
            Debug.LogError("Type Error" + (DortaZo.GuildContentType) data.QueryInt(GameTools.ToName(DisplayType.GuildType)));
        }
    }

    private void SetLabel(ObjectData ownerData, ObjectData guestData)
    {
        tag_share.text = GameTools.ToLanguage("GuildVideoShare");
        sb_main.SetInfo(data);
        // tab_watch may be unassigned, so it is null-checked, and it is reset to false on each
        // fill.
        if (tab_watch != null)
            tab_watch.Value = false;
    }

    private void SetOwnerInfo(ObjectData data)
    {
        _playerSlot.SetInfo(data);
    }

    private void SetGuestInfo(ObjectData data)
    {
        _enemySlot.SetInfo(data);
    }

    private void SetBtnEvent(ObjectData _ownerData, ObjectData _guestData)
    {
        UIEventListener.Get(_bg_owner).onClick = (go) =>
        {

            InfoMenuBoard.Open(_bg_owner.transform.position, _ownerData);
        };
        UIEventListener.Get(_bg_guest).onClick = (go) =>
        {
            // As in VersusResultBoard, a guest carrying HeroData_ObjectData is shown through that
            // object with an extra true flag.
            ObjectData mobOD = _guestData.GetProperty(GameTools.ToName(DisplayType.HeroData_ObjectData)) as ObjectData;
            if (mobOD == null)
            {
                InfoMenuBoard.Open(_bg_guest.transform.position, _guestData, true);
            }
            else
            {
                InfoMenuBoard.Open(_bg_guest.transform.position, mobOD, true, true);
            }
        };
        UIEventListener.Get(btn_info).onClick = (go) =>
        {
            VersusResultBoard.Show(data);
        };
        UIEventListener.Get(btn_watch).onClick = (go) =>
        {
            // The watch button only shows a fixed tip.
            MessageTips.Show("功能暂未开放");
        };
        UIEventListener.Get(btn_cantWatch).onClick = (go) =>
        {
            MessageTips.Show(GameTools.ToLanguage("VideoCantWatch"));
        };
    }

    private void Update()
    {
        oneSec += Time.deltaTime;
        // oneSec keeps adding frame time and resets only after a label update, so the label
        // changes at most once per second and not at all while data is null.
        if (oneSec >= 1.0f && data != null)
        {
            TimeSpan now = TimeSpan.FromSeconds((int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime);
            TimeSpan start = TimeSpan.FromSeconds(data.QueryInt(GameTools.ToName(DisplayType.StartTime)));
            // Duration makes the span positive, so a StartTime ahead of server time still shows a
            // positive elapsed time.
            t = (now - start).Duration();
            // The "ago" suffix is added only from 60 seconds on: 45 seconds shows just the
            // formatted time, 90 seconds shows it with the suffix.
            lb_time.text = GameTools.GetTimeBySec((int)t.TotalSeconds, true) + (t.TotalSeconds >= 60 ? LocalizationManager.GENERAL_TIME_AGO : string.Empty);
            oneSec = 0;
        }
    }
    #endregion
}
