/*
 * Shows the matchmaking wait screen: the arena name and picture, a rotating loading tip, a
 * countdown and an animated searching label. Show opens the board and runs Init, which sets
 * everything up and restarts the dot animation. Update then renews the tip every ten seconds and
 * ticks the countdown. The cancel button sends CancelQueue to the game FSM.
 */
using CUIFrame;
using System;
using System.Collections;
using UnityEngine;

public class BattleStartReadyBoard : UIBase
{
    [SerializeField]
    private UILabel     _canelBtn;
    [SerializeField]
    private UILabel     _tipLabel;
    [SerializeField]
    private UILabel     _countdownLabel;
    [SerializeField]
    private UILabel     _matchingLabel;

    [SerializeField]
    private UITexture _arenaTexture;
    [SerializeField]
    private UILabel _arenaNameLabel;

    private float       _lastTime           = 0;    
    /// <summary>
    /// Seconds left on the countdown. It is lowered by each frame's time until it reaches zero.
    /// </summary>
    private float       _currentCountdownTime = 5;
    private string _path = "Textures/ArenaLevel/";

    public static void Show()
    {        
        var box = UIMgr.Open<BattleStartReadyBoard>(UIBoardType.BattleStartReadyBoard);
        // Init runs only when UIMgr returned a board.
        if(null != box)
        {
            box.Init();
        }
    }

    public static void Hide()
    {
        UIMgr.Close(UIBoardType.BattleStartReadyBoard);
    }

    private void Init()
    {
        SetLabel();
        SetBtnEvent();
        RefreshTipData();
        SetArenaTexture();
        // Stopped first, so a second Show does not run two dot loops on the same label.
        StopCoroutine("MatchingEffect");
        StartCoroutine("MatchingEffect");
    }

    private void SetLabel()
    {
        int areanaID = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Arena_I);
        var levelData = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(areanaID);

        _arenaNameLabel.text = GameTools.ToLanguage(levelData.Name);
    }

    private void SetArenaTexture()
    {
        int areanaID = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Arena_I);

        // For arena 3 this loads the asset Arena_icon3 from the path
        // Textures/ArenaLevel/Arena_icon3.
        string iconName = "Arena_icon" + areanaID;

        _arenaTexture.mainTexture = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<Texture2D>(_path + iconName, iconName);
    }

    private void SetBtnEvent()
    {
        UIEventListener.Get(_canelBtn.gameObject).onClick = (go) =>
        {
			Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.CancelQueue);
        };  

        // A tap anywhere on the board picks a new tip and restarts the ten-second timer.
        UIEventListener.Get(base.gameObject).onClick = RefreshTipData;
    }

    private void RefreshTipData(GameObject go = null)
    {
        _lastTime = Time.time;
        _tipLabel.text = TD_LoadingTipsDataManage.Instance.GetLoadingTips();
    }

    private void RefreshCountdownTime()
    {
        if(_currentCountdownTime <= 0)
        {
            _countdownLabel.text = string.Empty;
            return;
        }

        _currentCountdownTime -= Time.deltaTime;
        // Shows the whole seconds plus one: 4.3 remaining shows 5, and 0.2 shows 1. Once the count
        // reaches zero or below, the label is cleared.
        _countdownLabel.text = string.Format(LocalizationManager.GENERAL_SEARCHING_TIME, (int)_currentCountdownTime + 1);
    }

    private void Update()
    {
        if(Time.time - _lastTime > 10)
        {
            RefreshTipData();
        }

        RefreshCountdownTime();
    }

    private IEnumerator MatchingEffect()
    {
        int count = 0;
        string matchStr = LocalizationManager.GENERAL_SEARCHING;
        while(true)
        {
            // Adds one dot per second. On the fourth tick the text is cut from its first dot and
            // one dot is added back, so the label cycles through one, two and three dots.
            if (++count > 3)
            {
                count = 1;
                int startIndex = matchStr.IndexOf(".");
                matchStr = matchStr.Remove(startIndex,matchStr.Length - startIndex);
            }
            matchStr += ".";
            _matchingLabel.text = matchStr;
            yield return new WaitForSeconds(1);
        }
    }
}
