/*
 * Shows the battle-end panel for the REC battle type from BattleEndMgr data, revealing the stars
 * one at a time. StartOpenEvent binds the buttons, hides the winner markers, buttons and every
 * star, and fills in names and guild icons. It then starts a coroutine that lights the player's
 * stars and then the enemy's, using delays set in the Inspector, before lifting the info block and
 * showing the winner and both buttons. The result sound starts at once, in parallel with that
 * coroutine.
 */
using System.Collections;
using UnityEngine;

public class BattleEndRecBoard : CUIFrame.UIBase
{
    private const string _modelTextureID = "BattleEndBoardChestID";

    /// <summary>
    /// Seconds waited after each single star is lit in SetStart.
    /// </summary>
    [SerializeField]
    private float _eggDelayTimer;
    /// <summary>
    /// Seconds between the end of the player's star row and the start of the enemy's.
    /// </summary>
    [SerializeField]
    private float _toEnemyEggDelayTimer;

    [SerializeField]
    private GameObject _playerInfoRoot;
    [SerializeField]
    private GameObject _playerInfo;
    [SerializeField]
    private GameObject _enemyInfo;

    [SerializeField]
    private UILabel _playerNameLab;
    [SerializeField]
    private UILabel _playerUnionLab;
    [SerializeField]
    private UISprite _playerUnionSpr;
    [SerializeField]
    private GameObject _playerWinner;
    [SerializeField]
    private GameObject[] _playerStarts;
    [SerializeField]
    private UILabel _enemyNameLab;
    [SerializeField]
    private UILabel _enemyUnionLab;
    [SerializeField]
    private UISprite _enemyUnionSpr;
    [SerializeField]
    private GameObject _enemyWinner;
    [SerializeField]
    private GameObject[] _enemyStarts;
    [SerializeField]
    private UILabel _drawLab;
    [SerializeField]
    private UILabel _closeBtn;
    [SerializeField]
    private GameObject _replayBtn;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        Init();
    }
    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }

    #region init

    private void Init()
    {
        SetBtnEvent();
        InitActive();
        SetLabAndSpr();
        StartCoroutine(PlayObject());

        PlaySound();
    }

    private void PlaySound()
    {
        switch (Singleton<BattleEndMgr>.Instance.WinType)
        {
            case (int)BattlePK.WinType.WIN:
                GameTools.PlayCommonConfigSound("Sound_UI_Battle_Victory");
                break;
            case (int)BattlePK.WinType.NEGA:
                GameTools.PlayCommonConfigSound("Sound_UI_Battle_Defeat");
                break;
            case (int)BattlePK.WinType.DRAW:
                GameTools.PlayCommonConfigSound("Sound_UI_Battle_Draw");
                break;
            default:
                break;
        }
    }

    void SetBtnEvent()
    {
        UIEventListener.Get(_closeBtn.gameObject).onClick =
            go =>
        {
            Summoner.Messenger<GameInputType>.Broadcast(MsgName.GameFSMInputEvent.ToName(), GameInputType.OnCloseBattleEndBtn);
        };

        UIEventListener.Get(_replayBtn).onClick =
            go =>
        {
            
        };
    }
    void InitActive()
    {
        _replayBtn.SetActive(false);
        _closeBtn.gameObject.SetActive(false);
        _playerWinner.SetActive(false);
        _enemyWinner.SetActive(false);
        _drawLab.gameObject.SetActive(false);
        // Every star starts off, because SetStart only ever turns stars on.
        SetAllStartEnable(_playerStarts);
        SetAllStartEnable(_enemyStarts);
    }
    void SetLabAndSpr()
    {
        _playerNameLab.text = Singleton<BattleEndMgr>.Instance.Player.Name;
        _playerUnionLab.text = !string.IsNullOrEmpty(Singleton<BattleEndMgr>.Instance.Player.GuildName)
                                ? Singleton<BattleEndMgr>.Instance.Player.GuildName
                                : LocalizationManager.No_Guild;
        _enemyNameLab.text = Singleton<BattleEndMgr>.Instance.Enemy.Name;
        _enemyUnionLab.text = !string.IsNullOrEmpty(Singleton<BattleEndMgr>.Instance.Enemy.GuildName) ? Singleton<BattleEndMgr>.Instance.Enemy.GuildName : LocalizationManager.No_Guild;

        SetGuildIcon();
    }
    void SetGuildIcon()
    {
        // Guild icon ids go straight to the portrait table with no no-guild fallback; a missing
        // entry leaves the sprite name empty.
        var playerHead = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(Singleton<BattleEndMgr>.Instance.Player.GuildIconID);
        _playerUnionSpr.spriteName = playerHead != null ? playerHead.IconName : string.Empty;
        var enemyHead = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(Singleton<BattleEndMgr>.Instance.Enemy.GuildIconID);
        _enemyUnionSpr.spriteName = enemyHead != null ? enemyHead.IconName : string.Empty;
    }

    void SetWinner()
    {
        switch (Singleton<BattleEndMgr>.Instance.WinType)
        {
            case (int)BattlePK.WinType.WIN:
                _playerWinner.SetActive(true);
                break;
            case (int)BattlePK.WinType.NEGA:
                _enemyWinner.SetActive(true);
                break;
            // Only the marker objects are used here; this board has no winner effects.
            case (int)BattlePK.WinType.DRAW:
            default:
                _drawLab.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Lights the first count stars one at a time, waiting _eggDelayTimer after each. With count 2
    /// and three stars, it shows star 0, waits, shows star 1 and waits. A count larger than the
    /// array shows none at all, and a count of 0 or less shows none without waiting.
    /// </summary>
    IEnumerator SetStart(GameObject[] starts, int count)
    {
        if (count > starts.Length)
        {
            yield break;
        }
        for (int i = 0; i < count; i++)
        {
            starts[i].SetActive(true);
            yield return new WaitForSeconds(_eggDelayTimer);
        }
    }


    void SetAllStartEnable(GameObject[] startObj)
    {
        foreach (GameObject star in startObj)
        {
            star.SetActive(false);
        }
    }

    #endregion

    IEnumerator PlayObject()
    {
        _playerInfo.SetActive(true);
        _enemyInfo.SetActive(true);

        // When both counts fit their arrays, the winner appears after 0.6 s, plus (GetStar +
        // LostStar) times _eggDelayTimer, plus _toEnemyEggDelayTimer, plus 0.3 s and the 0.2 s
        // tween wait.
        yield return new WaitForSeconds(0.6f);
        //显示星星
        yield return StartCoroutine(SetStart(_playerStarts, Singleton<BattleEndMgr>.Instance.GetStar));
        yield return new WaitForSeconds(_toEnemyEggDelayTimer);
        yield return StartCoroutine(SetStart(_enemyStarts, Singleton<BattleEndMgr>.Instance.LostStar));

        yield return new WaitForSeconds(0.3f);

        // The lift target is taken from the root's current position, with z forced to 0.
        TweenPosition.Begin(_playerInfoRoot, 0.2f, new Vector3(_playerInfoRoot.transform.localPosition.x, _playerInfoRoot.transform.localPosition.y + 150, 0));

        yield return new WaitForSeconds(0.2f);

        SetWinner();
        // Both buttons appear only after the winner is set, so the close button cannot be pressed
        // mid-reveal.
        _replayBtn.gameObject.SetActive(true);
        _closeBtn.gameObject.SetActive(true);

    }
}
