/*
 * Shows a player's profile in a singleton board that opens itself through UIMgr on first access.
 * Show(int) hides the content by moving its root far off to the left and sends a player-info
 * request. RefreshShow, registered in OnEnable for the player object change message, stores the
 * broadcast data, moves the root back to the origin and renders. Show(ObjectData) skips the
 * request and renders the given record directly. Init passes the record to the stats, season,
 * battle-team and tower areas, and OnDisable clears the cached instance so the next access opens
 * the board again.
 */
using System.Collections.Generic;
using CUIFrame;
using UnityEngine;

/// <summary>
/// Class: PlayerProfileBoard
/// 
/// Created: 2016/11/3 11:24
/// 
/// Description:玩家信息界面
/// </summary>
public class PlayerProfileBoard : UIBase
{
    [SerializeField] private Transform _root;

    [SerializeField] private Transform _bottomAreaRoot;

    [SerializeField] private GameObject _closeBtn;

    [SerializeField] private GameObject _maskClose;

    [SerializeField] private GameObject _settingBtn;

    [SerializeField] private GUild_MemberManagerBtnPanel _guildBtnArea;

    [SerializeField] private UISprite _playerIcon;           //UISprite玩家头像

    [SerializeField] private UISprite _unionIconSprite;      //UISprite工会Icon

    [SerializeField] private UILabel _playerNameLabel;       //Label玩家名称

    [SerializeField] private UILabel _playerIDLabel;         //Label玩家ID

    [SerializeField] private UILabel _unionNameLabel;        //Label工会名称

    [SerializeField] private UILabel _unionStatusLabel;      //Label工会状态

    [SerializeField] private UILabel _cupCountLabel;         //Label奖杯数量

    [SerializeField] private UILabel _arenaLevelLabel;       //Label竞技场等级

    [SerializeField] private UILabel _playerLevelLabel;      //Label玩家等级

    [SerializeField] private UITexture _arenaTexture;        //竞技场Texture

    [SerializeField] private PlayerProfileStatsArea _playerProfileStatsArea;

    [SerializeField] private PlayerProfileSeasonInfoArea _playerProfileSeasonInfoArea;

    [SerializeField] private PlayerProfileBattleTeamArea _playerProfileBattleTeamArea;

    [SerializeField] private PlayerProfileTowerInfoArea _playerProfileTowerInfoArea;

    private ObjectData _data;
    /// <summary>
    /// Cached board instance, filled by the Instance getter and set back to null in OnDisable.
    /// </summary>
    private static PlayerProfileBoard _instance;
    /// <summary>
    /// Only Show(int) sets this id. Init uses it for the guild button area and to decide whether
    /// the settings button may stay visible.
    /// </summary>
    private int _selectedPlayerID;
    /// <summary>
    /// Folder prefix for arena textures. GetModelPicName supplies the file name that follows it.
    /// </summary>
    private string _PicPath = "Textures/ArenaLevel/";

    /// <summary>
    /// Every static entry point goes through this getter, so any of them opens the board if it is
    /// not already open.
    /// </summary>
    private static PlayerProfileBoard Instance
    {
        get
        {
            if (null == _instance)
            {
              _instance = UIMgr.Open<PlayerProfileBoard>(UIBoardType.PlayerProfileBoard);
            }
            return _instance;
        }
    }

    public void OnEnable()
    {
        // While enabled, each broadcast of the player object change message re-renders the board
        // with the record it carries.
        Summoner.Messenger<ObjectData>.AddListener(GameTools.ToName(MsgName.Common_PlayerObjectDataChange), RefreshShow);
    }

    public void OnDestroy()
    {
        Debug.Log("PlayerProfileBoard OnDestroy() ~~~");
        Summoner.Messenger<ObjectData>.RemoveListener(GameTools.ToName(MsgName.Common_PlayerObjectDataChange), RefreshShow);
        Debug.Log("PlayerProfileBoard OnDestroy() ~~~");
    }

    /// <summary>
    /// The board opens immediately but stays out of view until RefreshShow receives data and resets
    /// the root position.
    /// </summary>
    public static void Show(int pid)
    {
        Instance._guildBtnArea.gameObject.SetActive(false);
        Instance._selectedPlayerID = pid;
        Instance.SetBtnEvent();
        // Vector3.left * 15000 is (-15000, 0, 0), far enough left to keep the content out of view.
        Instance._root.localPosition = Vector3.left * 15000;
        HttpProtocol.Send_C2S_GetPlayerInfo(pid);
    }

    public static void Show(ObjectData npcData)
    {
        // A null record returns before Instance is touched, so the board is not opened.
        if (npcData == null) return;
        Instance.SetBtnEvent();
        Instance._data = npcData;
        Instance._root.localPosition = Vector3.zero;
        Instance.Init();
        Instance._guildBtnArea.gameObject.SetActive(true);
    }

    /// <summary>
    /// Static handler. It reaches the board through Instance, so the board is opened if no instance
    /// is cached at that moment.
    /// </summary>
    private static void RefreshShow(ObjectData data)
    {
        Instance._data = data;
        Instance._root.localPosition = Vector3.zero;
        Instance.Init();
        Instance._guildBtnArea.gameObject.SetActive(true);
    }

    void OnDisable()
    {
        // Clearing the cache makes the next Instance access open a fresh board through UIMgr.
        _instance = null;
    }

    private void CloseEvent()
    {
        UIMgr.Close(UIBoardType.PlayerProfileBoard);
    }

    private void Init()
    {
        // Passes the viewed player's name, id, guild id and member level together with the local
        // player's id, guild id and member level.
        _guildBtnArea.SetInfo(GameTools.QueryString(_data, DisplayType.Name_S), _selectedPlayerID, GameTools.QueryInt(_data, DisplayType.GuildID),
                              GameTools.QueryInt(_data, DisplayType.MemberLV), SingletonMonoBehaviour<GameMgr>.Instance.PlayerID,
                              SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I), SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildMemberLv));
        SetLabelAndSprite();
        // The button stays active only if it is already active in the hierarchy and the viewed id
        // equals the local player's id.
        _settingBtn.SetActive(_settingBtn.activeInHierarchy && _selectedPlayerID == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID);
        _playerProfileStatsArea.SetInfo(_data);
        // Players with legend trophies get the season block, and the bottom area is moved down by
        // that block's widget height to make room for it.
        if (_data.QueryInt(GameTools.ToName(DisplayType.LegendTrophy_I)) > 0)
        {
            _bottomAreaRoot.localPosition = new Vector3(_bottomAreaRoot.localPosition.x,
                _bottomAreaRoot.localPosition.y - _playerProfileSeasonInfoArea.MyWidget.height, 0f);
            _playerProfileSeasonInfoArea.gameObject.SetActive(true);
            _playerProfileSeasonInfoArea.SetInfo(_data);
        }
        else
        {
            _playerProfileSeasonInfoArea.gameObject.SetActive(false);
        }
        // The team list must have at least as many entries as the battle-team area has slots.
        List<ObjectData> battleTeam = _data.QueryList<ObjectData>(GameTools.ToName(DisplayType.ObjectData_List));
        _playerProfileBattleTeamArea.SetInfo(battleTeam);
        // The "as" cast yields null when the hero entry is missing or of another type. The tower
        // area then logs an error and shows nothing new.
        _playerProfileTowerInfoArea.SetInfo(_data.QueryInt(GameTools.ToName(DisplayType.Level_I)), _data[GameTools.ToName(DisplayType.HeroData_ObjectData)] as ObjectData);
    }

    private void SetBtnEvent()
    {
        // The handlers are assigned rather than added, so calling SetBtnEvent on every Show does
        // not stack duplicate click handlers.
        UIEventListener.Get(_closeBtn).onClick = (go) => {
            this.CloseEvent();
        };
        UIEventListener.Get(_maskClose).onClick = (go) => {
            this.CloseEvent();
        };
        UIEventListener.Get(_settingBtn).onClick = (go) => {
            // The board is closed before the head-portrait context is opened.
            this.CloseEvent();
            GameManager.Instance.PlayerHeadPortraitContext.Open();
        };
    }
	private void SetLabelAndSprite()
	{
        _playerIcon.spriteName  = _data.QueryString(GameTools.ToName(DisplayType.Icon_S));
        // Falls back to a localized default name when the name is null or empty.
        this._playerNameLabel.text = !string.IsNullOrEmpty(_data.QueryString(GameTools.ToName(DisplayType.Name_S)))
            ? _data.QueryString(GameTools.ToName(DisplayType.Name_S))
            : GameTools.ToLanguage("NoviceGuide_PlayerName");
        // The tag is shown with a leading "#".
        this._playerIDLabel.text    = "#" + _data.QueryString(GameTools.ToName(DisplayType.Tag));
        this._cupCountLabel.text    = _data.QueryString(GameTools.ToName(DisplayType.Trophy_I));
        this._arenaLevelLabel.text  = string.Format(GameTools.ToLanguage("GENERAL_ARENA_LV"), _data.QueryString(GameTools.ToName(DisplayType.Arena_I)));
        this._playerLevelLabel.text = _data.QueryString(GameTools.ToName(DisplayType.Level_I));
        // Example: arena 3 gives "Arena_icon3", which is loaded from
        // "Textures/ArenaLevel/Arena_icon3".
        string tmpArenaImage        = GetModelPicName(_data.QueryInt(GameTools.ToName(DisplayType.Arena_I)));
        this._arenaTexture.mainTexture = ResourceManager.Instance.LoadAsset<Texture>(this._PicPath + tmpArenaImage, tmpArenaImage);
        // A guild id of 0 is treated as having no guild.
        if (_data.QueryInt(GameTools.ToName(DisplayType.GuildID)) != 0)
        {
            this._unionNameLabel.text       = _data.QueryString(GameTools.ToName(DisplayType.GuildName_S));
            this._unionIconSprite.spriteName= _data.QueryString(GameTools.ToName(DisplayType.GuildIcon_S));
            this._unionStatusLabel.text     = LocalizationManager.Get_GuildMemberLV(_data.QueryInt(GameTools.ToName(DisplayType.MemberLV)));
        }
        else
        {
            this._unionNameLabel.text = LocalizationManager.No_Guild;
            // Any failure in the config lookup, the int.Parse of its value or a null record lands
            // in the catch block. That block logs the error and clears the badge sprite.
            try
            {
                TD_CommonConfigData noGuildBadgeConfig = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Badge_NoGuild");
                TD_HeadPortraitData badgePortrait = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(int.Parse(noGuildBadgeConfig.Value));
                this._unionIconSprite.spriteName = badgePortrait.IconName;
            }
            catch (System.Exception e)
            {
                Debug.LogError("NO Data !" + e.ToString());
                this._unionIconSprite.spriteName = null;
            }
            this._unionStatusLabel.text = LocalizationManager.No_Position;
        }
	}

    /// <summary>
    /// Builds the arena icon name by appending the level number to "Arena_icon".
    /// </summary>
    private string GetModelPicName(int level)
    {
        return "Arena_icon" + level;
    }
}
