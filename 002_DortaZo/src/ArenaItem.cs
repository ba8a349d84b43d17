/*
 * Builds parts of the arena and guild screens from NGUI widgets. ArenaItem fills one arena entry
 * from a level record: it splits the record's colon-separated unlock IDs into rows of decks, then
 * stacks its widgets downward using Inspector offsets. GetNextPos reports a point 100 units below
 * the last of those widgets. The guild member panel uses the viewer's and the member's guild IDs
 * and rank data to decide which action buttons to show, and ties each button to a confirmation
 * prompt that sends a request. Guild_Board and the friendly-battle board each keep a static
 * instance that is created on first open and rebound on every open, while the chat area rebuilds
 * its whole list whenever a chat-change message arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Positions are set only inside SetInfo, through SetPos, so totalHeight and GetNextPos mean
/// nothing until SetInfo has run.
/// </summary>
public class ArenaItem : MonoBehaviour {

    [SerializeField]
    private UILabel lb_yourArena; //your arena

    [SerializeField]
    private UILabel lb_ArenaName; //阿里那
    [SerializeField]
    private UILabel lb_requestTrophy; //needTrophy
    [SerializeField]
    private UILabel lb_arenaNum; //awrena
    [SerializeField]
    private UITexture sp_model;
    [SerializeField]
    private GameObject btn_playArenaAnim;
    [SerializeField]
    private UILabel lb_cardunlock; //unlock card
    [SerializeField]
    private UILabel lb_chestAndDonationInfo; //awards and requests
    [SerializeField]
    private GameObject title;

    [SerializeField]
    private GameObject btn_chestAndDonationInfo;


    [SerializeField]
    private Deck sampleDeck;

    [SerializeField]
    private UIGrid grid;
    
    /// <summary>
    /// Stays null until SetInfo parses it, and GetNeedGridCount reads it, so the row count can only
    /// be taken after parsing.
    /// </summary>
    List<int> unlockIDs;

    /// <summary>
    /// Decks per row. It must be non-zero, because GetNeedGridCount both divides by it and takes
    /// the remainder with it.
    /// </summary>
    [SerializeField]
    int columnCount;
    [SerializeField]
    int gridHeight;
    [SerializeField]
    int gridWidth;

    /// <summary>
    /// SetPos chains these offsets: each widget's y is the previous widget's y plus its offset, so
    /// the sign of each value sets the direction of the stack.
    /// </summary>
    [SerializeField]
    int yourArenaHeight;

    [SerializeField]
    int titleHeight;

    [SerializeField]
    int modelHeight;

    [SerializeField]
    int unlockTextHeight;

    [SerializeField]
    int deckHeight;

    int arenaLevel;

    /// <summary>
    /// Joined with the icon name in SetModelPic to form the resource path.
    /// </summary>
    string _modelPicPath = "Textures/ArenaLevel/";


    /// <summary>
    /// Reads the y of the rewards label, which SetPos places last in the stack, so the value
    /// follows the layout built by the latest SetInfo.
    /// </summary>
    public float totalHeight
    {
        get
        {
            return lb_chestAndDonationInfo.transform.localPosition.y;
        }
    }

    public void SetInfo(TD_CompetitiveLevelData data)
    { 
        // A level of zero or below hides the arena number. The trophy and rewards labels are
        // hidden only at exactly zero, so a negative level still shows them.
        if(data.Level <= 0)
        {
            lb_arenaNum.gameObject.SetActive(false);
        }
        this.arenaLevel = data.Level;
        // Parsed before the deck loop, because both the row count and the per-row slices read this
        // list.
        this.unlockIDs = GetUnlockIDlist(data.UnlockCard);

        lb_yourArena.text = LocalizationManager.GENERAL_YOUR_ARENA;
        lb_ArenaName.text = GameTools.ToLanguage(data.Name);
        lb_requestTrophy.text = data.TrophyLimit + "+";
        lb_arenaNum.text = string.Format( GameTools.ToLanguage("GENERAL_ARENA_LV") , data.Level);
        lb_cardunlock.text = LocalizationManager.GENERAL_UNLOCK_CARD;
        lb_chestAndDonationInfo.text = LocalizationManager.GENERAL_REWARDS_AND_DONATE;
		lb_chestAndDonationInfo.gameObject.SetActive(arenaLevel != 0);
		lb_requestTrophy.gameObject.SetActive(arenaLevel != 0);
        // Plain assignment replaces any earlier handler, so calling SetInfo again does not add
        // clicks. The handler reads arenaLevel at click time.
        UIEventListener.Get(this.btn_chestAndDonationInfo).onClick = (_) =>
        {
            ArenaBoardMgr.Instance.OpenInfoBoard(this.arenaLevel);
        };
        
        // One cloned deck per row. For example, 7 IDs with columnCount 4 give 2 rows, and 0 IDs
        // create no decks at all.
        for(int i = 0;i < GetNeedGridCount(); i ++)
        {
            GameObject deckObj = GameObject.Instantiate(this.sampleDeck.gameObject);
            deckObj.SetActive(true);

            List<CardData> cards = new List<CardData>();
            // Row i takes indices i*columnCount up to columnCount*(i+1)-1, skipping any past the
            // end. With 7 IDs and 4 columns, row 1 tries 4..7 and adds 4, 5 and 6.
            for(int j = i * 1*columnCount; j < columnCount * (i + 1); j ++ )
            {
                if(j < this.unlockIDs.Count)
                {
                    cards.Add(CardData.GetData(this.unlockIDs[j]));
                }
            }

            // The flag is true when this arena's level is greater than the value queried for
            // DataType.Arena_I.
            deckObj.GetComponent<Deck>().SetInfo(cards,this.arenaLevel > GameMgr.Instance.QueryInt(DataType.Arena_I));
            this.grid.AddChild(deckObj.transform);
            // Reset after parenting, so every copy starts at the grid origin at unit scale before
            // Reposition spreads the rows.
            deckObj.transform.localPosition = Vector3.zero;
            deckObj.transform.localScale = Vector3.one;
        }

		// The unlock caption shows only when at least one ID parsed.
		lb_cardunlock.gameObject.SetActive(unlockIDs.Count > 0);
        this.grid.Reposition();
        // Layout runs after the grid is filled, because GetDeckHeight depends on the row count.
        SetPos(data);
        SetModelPic(data.Level);
        SetBtnEvnet(data.Level);
    }

    private void SetBtnEvnet(int arenaLevel)
    {
        btn_playArenaAnim.gameObject.SetActive(false);
    }

    /// <summary>
    /// Splits on ':' and keeps only the pieces that parse as integers. For example, "101:x:205"
    /// gives [101, 205], and null or empty input gives an empty list.
    /// </summary>
    private List<int> GetUnlockIDlist(string data)
    {
        List<int> ids = new List<int>();
        if(!string.IsNullOrEmpty(data))
        {
            string[] strID = data.Split(new char[] { ':' });
            GameLog.Log(GameLog.GameLogType.StackTrace, "ArenaItem GetUnlockIDlist() data=" + data + " len="+strID.Length);
            for (int i = 0; i < strID.Length; i++)
            {
                int ID = 0;
                if(int.TryParse(strID[i],out ID))
                {
                    ids.Add(ID);
                }
            }
        }
        return ids;
    }

    int GetNeedGridCount()
    {
        // Ceiling division: 8 IDs over 4 columns gives 2 rows, 9 gives 3, and 0 gives 0.
        int s = this.unlockIDs.Count % columnCount == 0 ? this.unlockIDs.Count / columnCount : this.unlockIDs.Count / columnCount + 1;
        return s;
    }

    void SetPos(TD_CompetitiveLevelData data)
    {
        // On the player's own arena, the "your arena" label takes the first slot and the title
        // sits titleHeight further along.
        if(ArenaBoardMgr.Instance.YourArenaLevel == data.Level)
        {
            lb_yourArena.gameObject.SetActive(true);
            lb_yourArena.transform.localPosition = new Vector3(0, yourArenaHeight, 0f);
            title.transform.localPosition = new Vector3(0, (lb_yourArena.transform.localPosition.y + titleHeight), 0f);
        }
        else
        {
            lb_yourArena.gameObject.SetActive(false);
            // Otherwise the hidden label's slot goes to the title, so the rest of the stack moves
            // up by one step.
            title.transform.localPosition =  new Vector3(0, yourArenaHeight, 0f);
        }
       
        sp_model.transform.localPosition = new Vector3(0f, title.transform.localPosition.y + modelHeight, 0f);
        lb_cardunlock.transform.localPosition = new Vector3(0f, sp_model.transform.localPosition.y + unlockTextHeight, 0f);
        grid.transform.localPosition = new Vector3(0f, (this.lb_cardunlock.transform.localPosition.y + deckHeight));
        // Placed from lb_cardunlock's y rather than from the grid's y. With 2 rows and the unlock
        // label at y = -300, this label lands at -300 + (-324) = -624.
        lb_chestAndDonationInfo.transform.localPosition = new Vector3(0f, lb_cardunlock.transform.localPosition.y + GetDeckHeight());
    }

    int GetDeckHeight()
    {
        // A fixed 40 and 60 plus 112 per row, all downward. For example, 2 rows give -40 - 224 -
        // 60 = -324.
        return -40 - 112 * GetNeedGridCount() - 60;
    }

    public int GetNextPos()
    {
        // A point 100 units below the rewards label, truncated to int.
        return (int)this.lb_chestAndDonationInfo.transform.localPosition.y - 100;
    }

    void SetModelPic(int level)
    {
        // Level 3 loads the asset "Arena_icon3" from "Textures/ArenaLevel/Arena_icon3", and
        // MakePixelPerfect then sizes the widget to that texture.
        string picName = GetModelPicName(level);
        sp_model.mainTexture = ResourceManager.Instance.LoadAsset<Texture>(_modelPicPath + picName,picName);
        sp_model.MakePixelPerfect();
    }

    string GetModelPicName(int level)
    {
        return "Arena_icon" + level;
    }

}

/// <summary>
/// Shows a rarity's sprite, a count string passed through unchanged, and a localized rarity
/// caption.
/// </summary>
public class SimpleCardInfo : MonoBehaviour {
    [SerializeField]
    private UISprite sp_card;
    [SerializeField]
    private UILabel lb_count;
    [SerializeField]
    private UILabel lb_info;

    public void SetInfo(int rarity, string count)
    {
        sp_card.spriteName = GetPicName(rarity);
        lb_count.text = count;
        lb_info.text = GetRarityInfo(rarity);
    }

    string GetPicName(int rarity)
    {
        // Only Rare and Epic have sprites. Every other rarity gets an empty sprite name.
        switch (rarity)
        {
            case (int)RarityType.Rare:
                return "ui_get_2";
            case (int)RarityType.Epic:
                return "ui_get_1";
        }
        return string.Empty;
    }

    string GetRarityInfo(int rarity)
    {
        // Covers the four named rarities. Any other value gives an empty caption.
        switch(rarity)
        {
            case (int)RarityType.Common:
                return LocalizationManager.Shop_Chest_of_Common;
            case (int)RarityType.Rare:
                return LocalizationManager.Shop_Chest_of_Rare;
            case (int)RarityType.Epic:
                return LocalizationManager.Shop_Chest_of_Epic;
            case (int)RarityType.Legendary:
                return LocalizationManager.Shop_Chest_of_Legendary;
        }
        return string.Empty;
    }

}

public class SimpleChestItem : MonoBehaviour {

    [SerializeField]
    private UILabel lb_cardCount;

    [SerializeField]
    private GameObject infoRoot;

    public void Setup(int cardCount)
    {
        // A count of 3 shows as "X 3".
        lb_cardCount.text = "X " + cardCount;
    }

    public Transform GetInfoPoint()
    {
        return this.infoRoot.transform;
    }

}

public class SimpleRequestDonaInfo : MonoBehaviour {
    [SerializeField]
    private UILabel lb_count;

    public void SetInfo(int count)
    {
        // A count of 5 shows as "x5".
        lb_count.text = "x" + count;
    }
}

/// <summary>
/// Chooses which guild actions the viewer may take on one member, using the two guild IDs and the
/// rank rules from TD_GuildDataManage.
/// </summary>
public class GUild_MemberManagerBtnPanel : MonoBehaviour
{
    [SerializeField]
    private GrayButton _guildBtn;
    [SerializeField]
    private GrayButton _inviteBtn;
    [SerializeField]
    private GrayButton _promoteBtn;
    [SerializeField]
    private GrayButton _changeWorkBtn;

    string _memberName;
    int _memberID;
    int _memberGuildID;
    int _memberGuildLv;

    int _myID;
    int _myGuildID;
    int _myGuildLv;

    /// <summary>
    /// Stores both parties' data first, because every visibility check and click handler reads
    /// these fields. Handlers read them at click time, so a later SetInfo changes what they act on.
    /// </summary>
    public void SetInfo(string memberName, int memberID, int memberGuildID, int memberGuildLv, int myID, int myGuildID, int myGuildLv)
    {
        _memberName = memberName;
        _memberID = memberID;
        _memberGuildID = memberGuildID;
        _memberGuildLv = memberGuildLv;

        _myID = myID;
        _myGuildID = myGuildID;
        _myGuildLv = myGuildLv;

        _guildBtn.gameObject.SetActive(CanShowGuildBtn());
        _inviteBtn.gameObject.SetActive(CanShowInviteBtn());
        _promoteBtn.gameObject.SetActive(CanShowPromoteBtn());
        {
            BtnState state = CanShowChangeWorkBtn();
            _changeWorkBtn.gameObject.SetActive(state != BtnState.Hide);
            _changeWorkBtn.Name = GetChangeWorkBtnName(state);
        }       


        UIEventListener.Get(_guildBtn.gameObject).onClick = delegate(GameObject go)
        {
            // An open info board is closed first, so the board always reopens on this member's
            // guild.
            if (UIMgr.IsOpen(UIBoardType.Guild_InfoBoard))
            {
                UIMgr.Close(UIBoardType.Guild_InfoBoard);
            }
            Guild_InfoBoard.Open(_memberGuildID);
        };

        UIEventListener.Get(_inviteBtn.gameObject).onClick = delegate(GameObject go)
        {
            // The request is sent only from the confirmation's OK action. Invites go through
            // HttpProtocol, while promote and the change-work actions go through SocketClient.
            Action okBtnAction = delegate
            {
                HttpProtocol.Send_C2S_GuildInvite(_memberID);
            };
            MessageBoard.Push(string.Format(GameTools.ToLanguage("InviteConfirm"), _memberName), GameTools.ToLanguage("GuildButton_Invite"), string.Empty, string.Empty, okBtnAction, null,true);
        };

        UIEventListener.Get(_promoteBtn.gameObject).onClick = delegate(GameObject go)
        {
            // A co-leader gets the leader-change prompt instead of the normal
            // promote prompt. Both prompts send the same promote request.
            string messageContext = GameTools.ToLanguage((_memberGuildLv == (int)DortaZo.GuildMemberLv.CO_LEADER) ? "LeaderChangeConfirm" : "PromoteConfirm");
            Action okBtnAction = delegate
            {
                SocketClient.Instance.Send_C2S_GuildPromote(_memberID);
            };
            MessageBoard.Push(string.Format(messageContext, _memberName), GameTools.ToLanguage("GuildButton_Promote"), string.Empty, string.Empty, okBtnAction,null,true);
        };

        UIEventListener.Get(_changeWorkBtn.gameObject).onClick = ChangeWorkBtn_Event;
    }

    /// <summary>
    /// Recomputes the state at click time from the stored fields, so the prompt matches the same
    /// rules that set the button's visibility.
    /// </summary>
    void ChangeWorkBtn_Event(GameObject go)
    {
        BtnState type = CanShowChangeWorkBtn();
        string okString = string.Empty;
        string contextString = string.Empty;
        Action okBtnAction = null;
        switch (type)
        {
            case BtnState.Hide:
                break;
            case BtnState.Quit:
                contextString = string.Format(GameTools.ToLanguage("GuildContext_Leave"), _memberName);
                // The quit request carries no member ID.
                okBtnAction = SocketClient.Instance.Send_C2S_GuildQuit;
                break;
            case BtnState.Demote:
                // Only the demote and kick branches set an OK label. Every other state leaves it
                // as an empty string.
                okString = GameTools.ToLanguage("GuildButton_Demote");
                {
                    contextString = string.Format(GameTools.ToLanguage("DemoteConfirm"), _memberName);
                    okBtnAction = delegate
                    {
                        SocketClient.Instance.Send_C2S_GuildDemote(_memberID);
                    };
                }
                break;
            case BtnState.Kick:
                okString = GameTools.ToLanguage("GuildButton_Kick");
                {
                    contextString = string.Format(GameTools.ToLanguage("KickConfirm"), _memberName);
                    okBtnAction = delegate
                    {
                        SocketClient.Instance.Send_C2S_GuildKick(_memberID);
                    };
                }
                break;
            default:
                break;
        }
        // A prompt is pushed for every state, with whatever text and action the switch filled in;
        // Hide leaves both empty and the action null.
        MessageBoard.Push(contextString,okString,string.Empty, string.Empty,okBtnAction,null,true);
    }

    private enum BtnState { Hide, Quit, Demote, Kick }

    bool CanShowGuildBtn()
    {
        return _memberGuildID > 0;
    }

    string GetChangeWorkBtnName(BtnState type)
    {
        switch (type)
        {
            case BtnState.Hide:
                return string.Empty;
            case BtnState.Quit:
                return GameTools.ToLanguage("GuildButton_Leave");
            case BtnState.Demote:
                return GameTools.ToLanguage("GuildButton_Demote");
            case BtnState.Kick:
                return GameTools.ToLanguage("GuildButton_Kick");
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Checked in order: viewer's own entry, member outside any guild, different guild, missing
    /// rank data. Demote is then checked before kick. For example, if the viewer's rank lists "2"
    /// in CanDemote and the member is level 2, the result is Demote even if a kick is also allowed.
    /// </summary>
    BtnState CanShowChangeWorkBtn()
    {
        // The viewer's own entry is hidden whenever the viewer belongs to a guild.
        if (_memberID == _myID && _myGuildID > 0)
        {
            return BtnState.Hide;
        }

        if (_memberGuildID <= 0)
        {
            return BtnState.Hide;
        }

        if (_memberGuildID != _myGuildID)
        {
            return BtnState.Hide;
        }

        TD_GuildData myGuildData = TD_GuildDataManage.Instance.GetTD_GuildData(_myGuildLv);
        if (myGuildData == null)
        {
            return BtnState.Hide;
        }

        if (myGuildData.CanDemote.Contains(_memberGuildLv.ToString()))
        {
            return BtnState.Demote;
        }

        TD_GuildData memberGuildData = TD_GuildDataManage.Instance.GetTD_GuildData(_memberGuildLv);
        if (memberGuildData == null)
        {
            return BtnState.Hide;
        }

        // Both flags must equal 1: the viewer's rank must be able to kick, and the member's rank
        // must be kickable.
        if (myGuildData.CanKick == 1 && memberGuildData.CanBeKicked == 1)
        {
            return BtnState.Kick;
        }

        return BtnState.Hide;
    }

    bool CanShowPromoteBtn()
    {
        // Both must be in the same guild, and that guild ID must be positive.
        if (_memberGuildID != _myGuildID || _memberGuildID <= 0 || _myGuildID <= 0)
        {
            return false;
        }
        TD_GuildData myGuildData = TD_GuildDataManage.Instance.GetTD_GuildData(_myGuildLv);
        if (myGuildData == null)
        {
            return false;
        }
        // The member's rank is matched as a string against the viewer's promotable ranks, so level
        // 2 is looked up as "2".
        return myGuildData.CanPromote.Contains(_memberGuildLv.ToString());
    }

    bool CanShowInviteBtn()
    {
        // Invite shows only for a member without a guild, and only when the viewer has one.
        return (_memberGuildID <= 0 && _myGuildID > 0);
    }
}

/// <summary>
/// Keeps one static board component. It is added to the opened UI object on first Show, then found
/// and rebound on every Show.
/// </summary>
public class Guild_AskFriendliesBoard : MonoBehaviour
{
    #region Private
    GameObject _maskBtn;
    GameObject _closeBtn;
    GameObject _askFriendliesBtn;
    GameObject _tipsBtn;
    UIInput _input;
    #endregion

    #region Static
    static Guild_AskFriendliesBoard _askFriendliesBoard;
    public static void Show()
    {
        // Unity's equality treats a destroyed component as null, so once the board has been closed
        // and destroyed, the next Show opens a fresh one.
        if (null == _askFriendliesBoard)
        {
            _askFriendliesBoard = UIMgr.Open(UIBoardType.Guild_AskFriendliesBoard).gameObject.AddComponent<Guild_AskFriendliesBoard>();
        }
        // Runs on every Show. The handlers are assigned with =, so repeated calls replace them
        // rather than stacking.
        _askFriendliesBoard.InitObject();
    }

    public static void Close()
    {
        if(null != _askFriendliesBoard)
        {
            // CloseEvent ignores its argument, so passing null is enough.
            _askFriendliesBoard.CloseEvent(null);
        }
    }
    #endregion

    #region Main
    /// <summary>
    /// Every path must exist. FindChild returns null for a missing path, and the .gameObject access
    /// then throws.
    /// </summary>
    void InitObject()
    {
        Transform thisTransform = transform;
        _maskBtn = thisTransform.FindChild("Mask").gameObject;
        _closeBtn = thisTransform.FindChild("Root/CloseBtn").gameObject;
        _askFriendliesBtn = thisTransform.FindChild("Root/AskFriendliesBtn").gameObject;
        _tipsBtn = thisTransform.FindChild("Root/TipsBtn").gameObject;
        _input = GameTools.FindChildComponent<UIInput>(thisTransform, "Root/Input");
        SetInfo();
    }

    void SetInfo()
    {
        //Event
        UIEventListener.Get(_askFriendliesBtn).onClick = delegate(GameObject go)
        {
            // Sends the input text exactly as typed, with no trimming or filtering here.
            GuildManager.Instance.FriendlyBattleApply(_input.value);
        };
        UIEventListener.Get(_tipsBtn).onPress = TipsPass;
        UIEventListener.Get(_maskBtn).onClick = CloseEvent;
        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
    }

    /// <summary>
    /// The rules tip is shown while the button is held and closed on release, at an offset of
    /// (-100, -60) from the button.
    /// </summary>
    void TipsPass(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            TextTipBoard.Show(go, new Vector2(-100f, -60f), GameTools.ToLanguage("GuildFW_RulesTitle"));
        }
        else
        {
            TextTipBoard.CloseEvent();
        }
    }
    #endregion

    #region Event
    void CloseEvent(GameObject go)
    {
        UIMgr.Close(UIBoardType.Guild_AskFriendliesBoard);
    }
    #endregion
}

public class Guild_Board: MonoBehaviour
{
    #region Private
    /// <summary>
    /// The key shared by AddTimer and RemoveTimer, so the destroy handler removes exactly this
    /// countdown.
    /// </summary>
    const string RequestCardCountDownTimeName = "Guild_Board::RefreshRequestCardBtn::Name=ResetRequestCardTime";
    SlotBase _selfGuildInfoSlot;
    UILabel _timeLabel;
    UILabel _onlinesMemberNumberLabel;
    UIInput _speakInput;
    GrayButton _requestCardBtn;
    GameObject _guildInfoBtn;
    GameObject _searchBtn;
    GameObject _friendlyBattleBtn;
    Guild_ChatArea _chatArea;
    #endregion

    #region Static
    static Guild_Board _guildBoard;

    /// <summary>
    /// Same pattern as the friendly-battle board: a destroyed instance compares equal to null, so
    /// it is reopened, and SetInfo runs on every open.
    /// </summary>
    public static void Open()
    {
        if (null == _guildBoard)
        {
            _guildBoard = UIMgr.Open(UIBoardType.Guild_Board).gameObject.AddComponent<Guild_Board>();
        }
        _guildBoard.SetInfo();
    }

    public static void Close()
    {
        if (null != _guildBoard)
        {
            _guildBoard.CloseEvent();
        }
    }
    #endregion

    #region Event
    /// <summary>
    /// Removes the online-count listener that SetInfo added. The chat listener and the countdown
    /// timer are cleared in OnDestroy.
    /// </summary>
    void CloseEvent(GameObject go = null)
    {
        Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.GuildOnlineChange), RefreshOnlineNum);
        UIMgr.Close(UIBoardType.Guild_Board);
    }

    void OnDestroy()
    {
        Debug.Log("Guild_Board OnDestroy() ~~~");
        // Unregisters the chat listener and drops the named countdown, so neither fires after the
        // board is gone.
        _chatArea.UnInit();
        NewTimer.Timer.RemoveTimer(RequestCardCountDownTimeName);
        Debug.Log("Guild_Board OnDestroy() ~~~");
    }
    #endregion

    #region Main
    /// <summary>
    /// InitObject must run first, because every later step uses the references it finds.
    /// </summary>
    void SetInfo()
    {
        InitObject();
        _chatArea.Init();
        SetBtnEvent();
        RefreshOnlineNum();
        TryStartRequestCardTime();
        _selfGuildInfoSlot.SetInfo(GuildManager.Instance.myGuild);

        // Registered after the first refresh, so later online-count changes update the label
        // without another call.
        Summoner.Messenger.AddListener(GameTools.ToName(MsgName.GuildOnlineChange), RefreshOnlineNum);
    }

    void InitObject()
    {
        Transform thinTransform = transform;
        _selfGuildInfoSlot = GameTools.FindChildComponent<SlotBase>(thinTransform, @"Root/FunctionArea/SelfGuildInfoSlot");
        _timeLabel = GameTools.FindChildComponent<UILabel>(thinTransform, @"Root/FunctionArea/UnderArea/RequestCardBtn/TimeLabel");
        _onlinesMemberNumberLabel = GameTools.FindChildComponent<UILabel>(thinTransform, @"Root/FunctionArea/SelfGuildInfoSlot/OnlinesMemberNumberLabel");
        _speakInput = GameTools.FindChildComponent<UIInput>(thinTransform, @"Root/FunctionArea/SpeakInput");
        _requestCardBtn = GameTools.FindChildComponent<GrayButton>(thinTransform, @"Root/FunctionArea/UnderArea/RequestCardBtn");
        _guildInfoBtn = thinTransform.FindChild("Root/FunctionArea/SelfGuildInfoSlot/GuildInfoBtn").gameObject;
        _searchBtn = thinTransform.FindChild("Root/FunctionArea/UnderArea/SearchBtn").gameObject;
        _friendlyBattleBtn = thinTransform.FindChild("Root/FunctionArea/UnderArea/FriendlyBattleBtn").gameObject;
        _chatArea = thinTransform.FindChild("Root/ChatArea").gameObject.GetComponent<Guild_ChatArea>();
    }

    void RefreshOnlineNum()
    {
        // For example, 5 online out of 30 members shows as "5/30".
        int onlineMemberNumber = SingletonObserver<GuildManager>.Instance.GetOnlineCount();
        int allMemberNumber = SingletonObserver<GuildManager>.Instance.GetMemberCount();
        _onlinesMemberNumberLabel.text = onlineMemberNumber + "/" + allMemberNumber;
    }
    #endregion

    #region Event
    void SetBtnEvent()
    {
        UIEventListener.Get(_speakInput.gameObject).onClick = delegate
        {
            _chatArea.ToBottom();
        };
        EventDelegate.Add(_speakInput.onSubmit, SendSpeak);
        UIEventListener.Get(_requestCardBtn.gameObject).onClick = RequestCardEvent;

        UIEventListener.Get(_guildInfoBtn).onClick = OpenGuildInfoEvent;
        UIEventListener.Get(_selfGuildInfoSlot.gameObject).onClick = OpenGuildInfoEvent;

        UIEventListener.Get(_searchBtn).onClick = delegate
        {
            Guild_SearchBoard.Open();
        };
        UIEventListener.Get(_friendlyBattleBtn).onClick = delegate
        {
            Guild_AskFriendliesBoard.Show();
        };
    }

    void TryStartRequestCardTime()
    {
        TimeSpan timeSpan = GetCountDownTimeSpan();

        // A remaining time of up to one second counts as ready, so 0.6 s left, or a negative span,
        // enables the button at once with no timer.
        _requestCardBtn.Value = timeSpan.TotalSeconds <= 1;
        if (!_requestCardBtn.Value)
        {
            // The countdown label clears itself at zero, and the button is enabled again then.
            NewTimer.Timer.AddTimer(RequestCardCountDownTimeName, timeSpan.TotalSeconds, delegate(double timeRemaining)
            {
                // The cast truncates, so 59.8 s remaining shows as 59 s.
                int timeRemainingInt = (int)timeRemaining;
                _timeLabel.text = (timeRemaining <= 0)? string.Empty : GameTools.GetTimeBySec(timeRemainingInt, false);
                if (timeRemaining <= 0)
                {
                    _requestCardBtn.Value = true;
                }
            });
        }
        else
        {
            _timeLabel.text = string.Empty;
        }
    }

    TimeSpan GetCountDownTimeSpan()
    {
        DortaZo.GuildDaily dci = GuildManager.Instance.GetDailyDonationInfo();
        int requestLimit = TD_CommonConfigDataManage.Instance.GetIntValue("Guild_Daily_Request_Times", 0);
        // While requests are below the daily limit, the wait is the last request time plus the
        // cooldown minus server time, in seconds. With 1000 + 600 - 1300, 300 s remain, and once
        // the cooldown has passed the span goes negative.
        if (dci.reqCardNum < requestLimit)
        {
            long downTimeSpan = TD_CommonConfigDataManage.Instance.GetLongValue("Guild_CardRequest_CD", 0);
            return TimeSpan.FromSeconds(dci.reqCardTime + downTimeSpan - GameMgr.Instance.ServerTime);
        }
        else
        {
            //Limit reboot request limit times download by server
            int requestLimitNum = TD_CommonConfigDataManage.Instance.GetIntValue("Guild_Daily_Request_Reboot", 0);
            DateTime theTimeAtThisPoint = GameMgr.Instance.ServerDateTime;
            // Once the limit is used up, the wait runs to the next reset hour. With a reset hour
            // of 5, at 03:20 it ends today at 05:00; at 05:30 or later it ends tomorrow at 05:00.
            DateTime theTimeAtNextPoint = (theTimeAtThisPoint.Hour >= requestLimitNum) ? theTimeAtThisPoint.Date.AddDays(1).AddHours(requestLimitNum) : theTimeAtThisPoint.Date.AddHours(requestLimitNum);

            return (theTimeAtNextPoint - theTimeAtThisPoint);
        }
    }

    void RequestCardEvent(GameObject go)
    {
        // The button's Value, set by the countdown, decides whether the request board opens or a
        // tip is shown.
        if (_requestCardBtn.Value)
        {
            Guild_RequestCardBoard.Open();
        }
        else
        {
            MessageTips.Show(GameTools.ToLanguage("GuildChat_CantRequest"));
        }
    }

    void OpenGuildInfoEvent(GameObject go)
    {
        // Searches by the viewer's own guild ID, read from DataType.GuildID_I.
        HttpProtocol.C2SGuildIDSearch(GameMgr.Instance.QueryInt(DataType.GuildID_I));
    }

    void SendSpeak()
    {
        if(!string.IsNullOrEmpty(_speakInput.value))
        {
            // The text is trimmed, then words matched by the filter are replaced with '*' before
            // sending.
            string bufferWordString = GameTools.g_TrieFilter.Replace(_speakInput.value.Trim(), '*');
            SocketClient.Instance.Send_C2S_GuildChat(bufferWordString);
        }
        // The input is cleared whether or not anything was sent.
        _speakInput.value = string.Empty;
    }
    #endregion

}

/// <summary>
/// Shows the latest guild chat lines. It is filled on Init and rebuilt on each chat-change message
/// until UnInit.
/// </summary>
public class Guild_ChatArea : MonoBehaviour
{
	#region Private Inspector
    [SerializeField]
    ItemCollection _chatList;
    [SerializeField]
    UITable _table;
    [SerializeField]
    UIScrollView _view;
	#endregion

	#region Main
	public void Init()
    {
        Summoner.Messenger<ChatDataBase, int>.AddListener(GameTools.ToName(MsgName.GuildChatChange), ChatChange);
        RefreshChatItem();
    }

    public void UnInit()
    {
        Summoner.Messenger<ChatDataBase, int>.RemoveListener(GameTools.ToName(MsgName.GuildChatChange), ChatChange);
    }

    /// <summary>
    /// Both arguments are ignored; the whole list is rebuilt from the manager's data.
    /// </summary>
    void ChatChange(ChatDataBase data, int deleteIndex)
    {
		RefreshChatItem();
    }

    void RefreshChatItem()
    {
        List<ChatDataBase> datas = SingletonMonoBehaviour<Guild_Manager>.Instance.GetChatDatas();
        // Only the newest 50 lines are kept. With 120 lines, GetRange(70, 50) keeps indices 70 to
        // 119.
        if(datas.Count > 50)
        {
            datas = datas.GetRange(datas.Count - 50, 50);
        }

		//Refresh
        _view.ResetPosition();
        _chatList.SetItemInfo(datas, delegate(GameObject slot, object data, int index)
        {
            ChatSlot ss = slot.GetComponent<ChatSlot>();
            ChatDataBase cddd = data as ChatDataBase;
            ss.SetInfo(cddd);
        }, delegate
		{
			_table.Reposition();
			_view.ResetPosition();
        });
    }

    public void ToTop()
    {
        MessageTips.Show("定位到聊天屏幕最上方功能暂未实现");
    }

    public void ToBottom()
    {
        MessageTips.Show("定位到聊天屏幕最下方功能暂未实现");
    }
	#endregion
}
