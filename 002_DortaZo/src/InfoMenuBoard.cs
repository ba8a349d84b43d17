/*
 * A pop-up menu, placed next to a tapped avatar, with a player-profile button and an optional
 * guild button. Each static Open overload opens the board through UIMgr the first time, keeps it
 * in a static field, then calls a SetInfo overload. That call places the menu, picks the left or
 * right background, shows the guild button only for a non-zero guild id and binds the mask and
 * buttons. The RecordUserData and int overloads bind the buttons through SetBtnEvent; the
 * ObjectData overload binds them inside its own SetInfo. Every button and the mask close the board
 * through CloseEvent.
 */
using UnityEngine;

public class InfoMenuBoard : CUIFrame.UIBase
{
    [SerializeField]
    private UISprite _leftBackground;
    [SerializeField]
    private UISprite _rightBackground;
    [SerializeField]
    private GrayButton _playerInfoBtn;
    [SerializeField]
    private GrayButton _guildInfoBtn;
    [SerializeField]
    private UILabel _playerNameLabel;
    [SerializeField]
    private UIGrid _btnGrid;
    [SerializeField]
    private GameObject _moveRoot;
    [SerializeField]
    private GameObject _mask;

    /// <summary>
    /// Holds the single board instance that all Open overloads reuse.
    /// </summary>
    private static InfoMenuBoard _infoMenuBoard;

    /// <summary>
    /// Records with npc data get a profile button built from that data, and the guild button searches
    /// the record's guild id.
    /// </summary>
    public static void Open(Vector3 wPos, DortaZo.RecordUserData ruData, bool isRight)
    {
        if(null == _infoMenuBoard)
        {
            _infoMenuBoard = UIMgr.Open<InfoMenuBoard>(UIBoardType.InfoMenuBoard);
        }

        // Name, ids and side come straight from the record, whichever button binding follows.
        _infoMenuBoard.SetInfo(wPos, ruData.uname, ruData.userid, ruData.guildid, isRight);
        if (null != ruData.npcext)
        {
            _infoMenuBoard.SetBtnEvent(ruData);
        }
        else 
        {
            _infoMenuBoard.SetBtnEvent(ruData.userid, ruData.guildid);
        }
    }

    public static void Open(Vector3 wPos, string playerName, int playerID, int guildID = 0,bool isRight = false)
    {
        if(null == _infoMenuBoard)
        {
            _infoMenuBoard = UIMgr.Open<InfoMenuBoard>(UIBoardType.InfoMenuBoard);
        }

        _infoMenuBoard.SetInfo(wPos, playerName, playerID, guildID, isRight);
        _infoMenuBoard.SetBtnEvent(playerID, guildID);
    }

    void SetInfo(Vector3 wPos, string playerName, int playerID, int guildID,bool isRight)
    {
        // Only the vertical position follows the tap. The world position is set to wPos, its local
        // y is kept, and the old local x and z are restored. For example, a local position of
        // (200, 0, 0) and a tap that maps to local (50, -80, 0) end at (200, -80, 0).
        Vector3 pos = _moveRoot.transform.localPosition;
        _moveRoot.transform.position = wPos;
        pos.y = _moveRoot.transform.localPosition.y;
        _moveRoot.transform.localPosition = pos;

        _playerNameLabel.text = playerName;

        // A guild id of 0 means no guild, so the guild button is hidden.
        _guildInfoBtn.gameObject.SetActive( guildID == 0 ? false : true);

        _leftBackground.gameObject.SetActive(isRight == false);
        _rightBackground.gameObject.SetActive(isRight == true);

        // The background's bottom edge is anchored 20 units below the last button. That is the
        // guild button only when the id is positive, and otherwise the player button.
        Transform tf = guildID > 0 ? _guildInfoBtn.transform.FindChild("Normal") : _playerInfoBtn.transform.FindChild("Normal");

        _leftBackground.bottomAnchor.target = tf;
        _leftBackground.bottomAnchor.absolute = -20;

        _rightBackground.bottomAnchor.target = tf;
        _rightBackground.bottomAnchor.absolute = -20;

        // Makes the grid lay out its buttons again after the guild button is shown or hidden.
        _btnGrid.repositionNow = true;
    }    

    private void SetBtnEvent(int playerID, int guildID)
    {
        // Tapping outside the menu closes it.
        UIEventListener.Get(_mask).onClick = CloseEvent;
        UIEventListener.Get(_playerInfoBtn.gameObject).onClick = (GameObject go) =>
        {
            PlayerProfileBoard.Show(playerID);
            CloseEvent();
        };
        UIEventListener.Get(_guildInfoBtn.gameObject).onClick = (GameObject go) =>
        {
            HttpProtocol.C2SGuildIDSearch(guildID);
            CloseEvent();
        };
    }

    /// <summary>
    /// For records with npc data, the profile is built from the record itself, not looked up by id.
    /// </summary>
    void SetBtnEvent(DortaZo.RecordUserData ruData)
    {
        UIEventListener.Get(_mask).onClick = CloseEvent;
        UIEventListener.Get(_playerInfoBtn.gameObject).onClick = (GameObject go) =>
        {
            PlayerProfileBoard.Show(Formatfactory.GetNpcInfo(ruData));
            CloseEvent();
        };
        UIEventListener.Get(_guildInfoBtn.gameObject).onClick = (GameObject go) =>
        {
            HttpProtocol.C2SGuildIDSearch(ruData.guildid);
            CloseEvent();
        };
    }
    /// <summary>
    /// The side and npc flags default to false, so a plain call opens a left-side menu for a real
    /// player.
    /// </summary>
    public static void Open(Vector3 wPos, ObjectData data, bool isRight = false,bool isNpc = false)
    {
        if(null == _infoMenuBoard)
        {
            _infoMenuBoard = UIMgr.Open<InfoMenuBoard>(UIBoardType.InfoMenuBoard);
        }

        _infoMenuBoard.SetInfo(wPos, data, isRight, isNpc);
    }

    /// <summary>
    /// Does nothing if no board has been opened yet.
    /// </summary>
    public static void Close()
    {
        if(null != _infoMenuBoard)
        {
            _infoMenuBoard.CloseEvent();
        }
    }

    /// <summary>
    /// The optional GameObject argument lets the same method be a click handler and be called
    /// directly.
    /// </summary>
    private void CloseEvent(GameObject go = null)
    {
        UIMgr.Close(UIBoardType.InfoMenuBoard);
    }

    public void SetInfo(Vector3 wPos, ObjectData data, bool isRight,bool isNpc)
    {
        Vector3 pos = _moveRoot.transform.localPosition;
        _moveRoot.transform.position = wPos;
        pos.y = _moveRoot.transform.localPosition.y;
        _moveRoot.transform.localPosition = pos;

        // Name, player id and guild id are read from the data record, not passed in.
        _playerNameLabel.text = GameTools.QueryString(data, DisplayType.Name_S);

        int playerID = GameTools.QueryInt(data, DisplayType.PID);
        int guildID = GameTools.QueryInt(data, DisplayType.GuildID);

        _guildInfoBtn.gameObject.SetActive( guildID == 0 ? false : true);

        _leftBackground.gameObject.SetActive(isRight == false);
        _rightBackground.gameObject.SetActive(isRight == true);

        UIEventListener.Get(_mask).onClick = CloseEvent;
        UIEventListener.Get(_playerInfoBtn.gameObject).onClick =  (GameObject go) =>
        {
            // With isNpc the profile board is given the whole record, and otherwise only the
            // player id.
            if(isNpc)
                PlayerProfileBoard.Show(data);
            else
                PlayerProfileBoard.Show(playerID);
            CloseEvent();
        };
        UIEventListener.Get(_guildInfoBtn.gameObject).onClick = (GameObject go) =>
        {
            HttpProtocol.C2SGuildIDSearch(guildID);
            DebugXL.Log("Click guildINFO");
            CloseEvent();
        };

        Transform tf = guildID > 0 ? _guildInfoBtn.transform.FindChild("Normal") : _playerInfoBtn.transform.FindChild("Normal");

        _leftBackground.bottomAnchor.target = tf;
        _leftBackground.bottomAnchor.absolute = -20;

        _rightBackground.bottomAnchor.target = tf;
        _rightBackground.bottomAnchor.absolute = -20;

        _btnGrid.repositionNow = true;
    }
}
