/*
战斗中的聊天功能
*/
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Object = UnityEngine.Object;
using CUIFrame;

/// <summary>
/// Battle chat panel that shows hero emote faces and canned chat lines for both sides, opening a
/// button board for the local player and showing lines pushed in by message.
/// </summary>
public class BattleChatFaceBoard : UIBase
{
    /// <summary>
    /// Resource folder prefix; SetChatFace adds "HeroChatFace_" plus the capped hero ID to it, so
    /// hero 3 loads "Prefab/Battle/UI/HeroChatFace/HeroChatFace_3".
    /// </summary>
    private const string _path = "Prefab/Battle/UI/HeroChatFace/";

    [SerializeField]
    private GameObject _mask;
    [SerializeField]
    private Transform _myPlayerChatFaceRoot;
    [SerializeField]
    private Transform _enemyChatFaceRoot;
    [SerializeField]
    private GameObject _chatBtnRoot;
    [SerializeField]
    private GameObject _chatOpenBtn;
    [SerializeField]
    private UISprite[] _faceBtn;
    [SerializeField]
    private UILabel[] _chatBtn;

    /// <summary>
    /// Added to the player's list after the prefab's children, so where they sit in the list
    /// depends on that prefab's child count.
    /// </summary>
    [SerializeField]
    private GameObject[] _playerChats;
    [SerializeField]
    private GameObject[] _enemyChats;
    [SerializeField]
    private UILabel _pveNpcChatLabel;

    /// <summary>
    /// 当前显示的聊天
    /// </summary>
    private int _currentPlayChatIndex;
    /// <summary>
    /// Enemy counterpart of _currentPlayChatIndex; ShowChat hides the entry it points at before
    /// moving it.
    /// </summary>
    private int _currentEnemyChatIndex;

    /// <summary>
    /// Shared index space for ShowChat: prefab face children come first, then the serialized chat
    /// objects. SetChatFace appends to these lists.
    /// </summary>
    private List<GameObject> _playerHeroChatList = new List<GameObject>();
    private List<GameObject> _enemyHeroChatList = new List<GameObject>();

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();

        // Init runs on every open, reloading hero faces and rebinding the button handlers.
        Init();
    }

    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }

    /// <summary>
    /// True registers and false removes the same two handlers, so the remove calls find the
    /// delegates that were added.
    /// </summary>
    public override void UpdateEvent(bool isRegister)
    {
        if (isRegister)
        {
            Summoner.Messenger<bool, int>.AddListener(GameTools.ToName(MsgName.BattleChatFaceBoard_ShowChat), ShowChat);
            Summoner.Messenger<string>.AddListener(GameTools.ToName(MsgName.BattleChatFaceBoard_ShowPveNpcChat), ShowPveNpcChat);
        }
        else
        {
            Summoner.Messenger<bool, int>.RemoveListener(GameTools.ToName(MsgName.BattleChatFaceBoard_ShowChat), ShowChat);
            Summoner.Messenger<string>.RemoveListener(GameTools.ToName(MsgName.BattleChatFaceBoard_ShowPveNpcChat), ShowPveNpcChat);
        }
    }


    private void Init()
    {
        InitChatFaceBtnIcon();

        SetChatFace(true);
        SetChatFace(false);

        // ShowChat first hides the entry at the current index, so entry 0 of each list has to
        // exist before the first chat arrives.
        _currentPlayChatIndex = 0;
        _currentEnemyChatIndex = 0;

        // Board and mask start hidden together; SetChatBoard flips both, which keeps them in step.
        _chatBtnRoot.SetActive(false);
        _mask.SetActive(false);
        SetAllChatShow(false);

        SetBtnEvent();
    }


    /// <summary>
    /// 初始化按钮icon
    /// </summary>
    private void InitChatFaceBtnIcon()
    {
        BattlePlayerData data = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData();
        // Hero IDs above 7 reuse hero 7's art, so HeroID 9 gives sprites "Emoji_7_1", "Emoji_7_2"
        // and so on. Values of 7 or less pass through unchanged.
        int heroID = data.HeroID <= 7 ? data.HeroID : 7;

        for (int i = 0, imax = _faceBtn.Length; i < imax; ++i)
        {
            // Sprite suffixes are 1-based: button 0 of hero 3 gets "Emoji_3_1".
            _faceBtn[i].spriteName = "Emoji_" + heroID + "_" + (i + 1);
        }
    }

    /// <summary>
    /// isEnemy picks the player data, the parent root, the scale and the list that get filled.
    /// </summary>
    private void SetChatFace(bool isEnemy)
    {
        BattlePlayerData data = isEnemy ? Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData() : Singleton<BattlePlayerManage>.Instance.GetMyPlayerData();

        // Without player data the method logs and returns, so that side's list gets no entries.
        if (data == null)
        {
            GameLog.LogError(GameLog.GameLogType.DEFAULT, "[Error]BattleChatFaceBoard::SetChatFace.battleData is not exist!");
            return;
        }

        int heroID = data.HeroID <= 7 ? data.HeroID : 7;
        string name = "HeroChatFace_" + heroID;
        Transform go = GameTools.LoadPrefab<Transform>(_path + name, name);

        go.parent = isEnemy ? _enemyChatFaceRoot : _myPlayerChatFaceRoot;
        go.localPosition = Vector3.zero;
        // Negative x scale mirrors the enemy's faces horizontally; the player's keep normal scale.
        go.localScale = isEnemy ? new Vector3(-1, 1, 1) : Vector3.one;

        // Each child starts hidden, and list position i matches child i of the prefab.
        for (int i = 0, imax = go.childCount; i < imax; ++i)
        {
            GameObject face = go.GetChild(i).gameObject;
            face.SetActive(false);
            if (isEnemy)
                _enemyHeroChatList.Add(face);
            else
                _playerHeroChatList.Add(face);
        }

        // If the prefab has four children, _playerChats[0] lands at index 4, which is the index
        // chat button 0 sends.
        GameObject[] chats = isEnemy ? _enemyChats : _playerChats;
        for (int i = 0, imax = chats.Length; i < imax; ++i)
        {
            if (isEnemy)
                _enemyHeroChatList.Add(chats[i]);
            else
                _playerHeroChatList.Add(chats[i]);
        }
    }

    private void SetBtnEvent()
    {
        for (int i = 0, imax = _faceBtn.Length; i < imax; ++i)
        {
            // The loop variable is copied so that each click handler keeps its own index and does
            // not read the loop's final value.
            int index = i;
            UIEventListener.Get(_faceBtn[index].gameObject).onClick = (GameObject go) =>
            {
                // The index goes to the server, the chat is shown locally on the player's side,
                // and then the board is toggled shut.
                SingletonMonoBehaviour<SocketClient>.Instance.SendBattleChat(index);
                ShowChat(false, index);
                SetChatBoard();
            };
        }

        for (int i = 0, imax = _chatBtn.Length; i < imax; ++i)
        {
            int index = i;
            int chatIndex = i + 4;
            UIEventListener.Get(_chatBtn[index].gameObject).onClick = (GameObject go) =>
            {
                SingletonMonoBehaviour<SocketClient>.Instance.SendBattleChat(chatIndex);
                ShowChat(false, chatIndex);
                SetChatBoard();
            };
        }

        // The open button and the mask both toggle the board, so tapping outside it closes it.
        UIEventListener.Get(_chatOpenBtn).onClick = (GameObject go) =>
        {
            SetChatBoard();
        };
        UIEventListener.Get(_mask).onClick = (GameObject go) =>
        {
            SetChatBoard();
        };
    }

    private void SetChatBoard()
    {
        // Toggles from activeInHierarchy, so an object under an inactive parent reads as hidden
        // and is switched on.
        _chatBtnRoot.SetActive(!_chatBtnRoot.activeInHierarchy);
        _mask.SetActive(!_mask.activeInHierarchy);
    }

    private void ShowPveNpcChat(string value)
    {
        _pveNpcChatLabel.text = value;
        // Stopping by name before starting restarts the 2-second display, so a new NPC line resets
        // the timer instead of stacking coroutines.
        StopCoroutine("PveNpcChatEffect");
        StartCoroutine("PveNpcChatEffect");
    }

    private IEnumerator PveNpcChatEffect()
    {
        GameObject go = _pveNpcChatLabel.gameObject;
        if (!go.activeInHierarchy)
            go.SetActive(true);
        yield return new WaitForSeconds(2);
        go.SetActive(false);
    }

    /// <summary>
    /// index must be a valid position in that side's list; the old entry is hidden before the index
    /// moves.
    /// </summary>
    private void ShowChat(bool isEnemy, int index)
    {
        if (isEnemy)
        {
            _enemyHeroChatList[_currentEnemyChatIndex].SetActive(false);
            _currentEnemyChatIndex = index;
        }
        else
        {
            _playerHeroChatList[_currentPlayChatIndex].SetActive(false);
            _currentPlayChatIndex = index;
        }
        StopCoroutine("ChatEffect");
        // The name-based StopCoroutine and StartCoroutine rely on the coroutine being started by
        // its string name, as it is here.
        StartCoroutine("ChatEffect",isEnemy);
    }

    private IEnumerator ChatEffect(bool isEnemy)
    {
        // Reads the index that ShowChat stored just before starting this coroutine.
        GameObject go = isEnemy ? _enemyHeroChatList[_currentEnemyChatIndex] : _playerHeroChatList[_currentPlayChatIndex];
        if (!go.activeInHierarchy)
            go.SetActive(true);
        yield return new WaitForSeconds(2);
        go.SetActive(false);
    }

    //设置所有聊天内容显示与否
    private void SetAllChatShow(bool show)
    {
        int imax = _enemyChats.Length;
        for (int i = 0; i < imax; i++)
        {
            _enemyChats[i].SetActive(show);
        }
        imax = _playerChats.Length;
        for (int i = 0; i < imax; i++)
        {
            _playerChats[i].SetActive(show);
        }

        _pveNpcChatLabel.gameObject.SetActive(show);
    }

}
