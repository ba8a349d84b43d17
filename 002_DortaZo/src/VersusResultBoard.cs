/*
 * Result panel for a match between an owner and a guest, filled either from a battle ObjectData or
 * from a recorded RecordTitleData. Both Show overloads go through the static Instance, which opens
 * the board via UIMgr on first use, then store the two fighters in ownerData and guestData, fill
 * each side's team card list and player slot, set the time label and wire the buttons. The button
 * handlers read ownerData and guestData when clicked, so they act on whichever match was shown
 * last. Each team card click opens the card info board for that card's TID.
 */
using UnityEngine;
using System.Collections.Generic;
using SDK;
using DortaZo;

public class VersusResultBoard : CUIFrame.UIBase
{
    [SerializeField]
    private UILabel lb_title;

    [SerializeField]
    private SlotBase _ownerBattleTeamCardTemplate;

    [SerializeField]
    private SlotBase _guestBattleTeamCardTemplate;

    [SerializeField]
    private SlotBase _ownerSlot;

    [SerializeField]
    private SlotBase _guestSlot;

    [SerializeField]
    private GameObject mask;

    [SerializeField]
    private GameObject btn_close;

    [SerializeField]
    private GameObject btn_ownerInfo;

    [SerializeField]
    private GameObject btn_guestInfo;

    [SerializeField]
    private GameObject ownerTrophy;

    [SerializeField]
    private GameObject guestTrophy;

    /// <summary>
    /// Both team lists are built lazily from their own templates with the shared count limit and
    /// cell size.
    /// </summary>
    private UIList<SlotBase, ObjectData> _ownerBattleTeamCardItem;
    private UIList<SlotBase, ObjectData> _guestBattleTeamCardItem;
    [SerializeField]
    private int _countLimit = 4;

    [SerializeField]
    private int _width = 53;

    [SerializeField]
    private int _height = 66;

    private ObjectData ownerData;
    private ObjectData guestData;

    [SerializeField]
    private UILabel lb_time;

    private UIList<SlotBase, ObjectData> PlayerBattleTeamCardList
    {
        get
        {
            return _ownerBattleTeamCardItem ?? (_ownerBattleTeamCardItem = new UIList<SlotBase, ObjectData>(_ownerBattleTeamCardTemplate, _countLimit, _width, _height));
        }
    }

    private UIList<SlotBase, ObjectData> EnemyBattleTeamCardList
    {
        get
        {
            return _guestBattleTeamCardItem ?? (_guestBattleTeamCardItem = new UIList<SlotBase, ObjectData>(_guestBattleTeamCardTemplate, _countLimit, _width, _height));
        }
    }

    /// <summary>
    /// Cached board; Instance opens a new one only while this is null.
    /// </summary>
    private static VersusResultBoard _instance;

    private static VersusResultBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<VersusResultBoard>(UIBoardType.VersusResultBoard);
            }
            return _instance;
        }
    }

    #region new method
    /// <summary>
    /// Null data returns before the board is opened. The data's ObjectData_List must hold at least
    /// two entries, owner first and guest second; each entry's own ObjectData_List is that side's
    /// team cards. Trophies are hidden for friendly battles.
    /// </summary>
    public static void Show(ObjectData data, bool isfriendly = false)
    {
        if (data == null)
            return;
        List<ObjectData> datas = data.QueryList<ObjectData>(GameTools.ToName(DisplayType.ObjectData_List));
        Instance.ownerData = datas[0];
        Instance.guestData = datas[1];
        Instance.SetPlayerBattleTeamList(Instance.ownerData.QueryList<ObjectData>(GameTools.ToName(DisplayType.ObjectData_List)));
        Instance.SetEnemyBattleTeamList(Instance.guestData.QueryList<ObjectData>(GameTools.ToName(DisplayType.ObjectData_List)));
        Instance._ownerSlot.SetInfo(Instance.ownerData);
        Instance._guestSlot.SetInfo(Instance.guestData);
        Instance.ownerTrophy.SetActive(!isfriendly);
        Instance.guestTrophy.SetActive(!isfriendly);
        Instance.SetLabel(data);
        Instance.SetBtns();   
    }
    #endregion

    /// <summary>
    /// The caller supplies the title text here, while the battle overload picks it from GuildType;
    /// trophy visibility is left as it was.
    /// </summary>
    public static void Show(RecordTitleData recordTitleData, string titleName)
    {
        if (recordTitleData == null)
            return;
        Instance.SetInfo(recordTitleData);
        Instance.lb_title.text = titleName;
    }

    private void SetInfo(RecordTitleData recordTitleData)
    {
        // fighters[0] is taken as the owner and fighters[1] as the guest, each converted to
        // ObjectData by Formatfactory.
        ownerData = Formatfactory.GetRecordData(recordTitleData.fighters[0]);
        guestData = Formatfactory.GetRecordData(recordTitleData.fighters[1]);
        SetPlayerBattleTeamList(ownerData.QueryList<ObjectData>(GameTools.ToName(DisplayType.ObjectData_List)));
        SetEnemyBattleTeamList(guestData.QueryList<ObjectData>(GameTools.ToName(DisplayType.ObjectData_List)));
        _ownerSlot.SetInfo(ownerData);
        _guestSlot.SetInfo(guestData);
        SetTimerLabel(recordTitleData.stamp);
        SetBtns();
    }

    /// <summary>
    /// Shows elapsed seconds since stamp: server time 1000 and stamp 940 formats 60 seconds,
    /// followed by the localized "ago" text.
    /// </summary>
    private void SetTimerLabel(int stamp)
    {
        lb_time.text = GameTools.GetTimeBySec((int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime - stamp) + GameTools.ToLanguage("GENERAL_TIME_AGO");
    }

    private void SetPlayerBattleTeamList(List<ObjectData> datas)
    {
        PlayerBattleTeamCardList.SetInfo(datas, (slot, data, index) =>
        {
            slot.SetInfo(data);
            // The click handler is replaced on every fill, and the lambda captures that slot's
            // data, so a click opens CardInfoBoard for that card's TID.
            UIEventListener.Get(slot.gameObject).onClick = (go) =>
            {
                CardInfoBoard.Show(data.QueryInt(GameTools.ToName(DisplayType.TID)));
            };
        });
    }

    private void SetEnemyBattleTeamList(List<ObjectData> datas)
    {
        EnemyBattleTeamCardList.SetInfo(datas, (slot, data, index) =>
        {
            slot.SetInfo(data);
            UIEventListener.Get(slot.gameObject).onClick = (go) =>
            {
                CardInfoBoard.Show(data.QueryInt(GameTools.ToName(DisplayType.TID)));
            };
        });
    }

    private void SetLabel(ObjectData data)
    {
        lb_time.text = GameTools.GetTimeBySec((int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime - data.QueryInt(GameTools.ToName(DisplayType.StartTime))) + GameTools.ToLanguage("GENERAL_TIME_AGO");
        // FIGHT_FINISH content gets the friendly result title; any other GuildType gets the normal
        // battle result title.
        if(data.QueryInt(GameTools.ToName(DisplayType.GuildType)) == (int)DortaZo.GuildContentType.FIGHT_FINISH)
            lb_title.text = GameTools.ToLanguage("FriendlyBattleResult");
        else
            lb_title.text = GameTools.ToLanguage("BattleResult");
    }

    private void SetBtns()
    {
        // If the guest carries a HeroData_ObjectData entry, that object is opened with an extra
        // true flag instead of the guest data itself.
        UIEventListener.Get(btn_guestInfo).onClick = (go) =>
        {
            ObjectData mobOD = guestData.GetProperty(GameTools.ToName(DisplayType.HeroData_ObjectData)) as ObjectData;
            if (mobOD == null)
            {
                InfoMenuBoard.Open(btn_guestInfo.transform.position, guestData, true);
            }
            else
            {
                InfoMenuBoard.Open(btn_guestInfo.transform.position, mobOD, true, true);
            }
        };
        UIEventListener.Get(btn_ownerInfo).onClick = (go) =>
        {
            InfoMenuBoard.Open(btn_ownerInfo.transform.position, ownerData);
        };
        // The mask and the close button both close the board through UIMgr.
        UIEventListener.Get(mask).onClick = (go) =>
        {
            UIMgr.Close(UIBoardType.VersusResultBoard);
        };
        UIEventListener.Get(btn_close).onClick = (go) =>
        {
            UIMgr.Close(UIBoardType.VersusResultBoard);
        };
    }
}
