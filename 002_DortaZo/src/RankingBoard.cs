/*
 * Runs the ranking window with three tabs: current players, guilds, and last season's players.
 * RankingMgr owns the selected tab and the data lists. Setting its RankingType broadcasts a
 * tab-change message that RefreshTabUI handles, and data-change messages for any of the three
 * lists redraw the current tab through RefreshUI. Each tab is a UIWrapContentPlus whose rows are
 * filled on demand by the OnUpdate callbacks, which pass each row a one-based rank. A season
 * countdown message drives the timer labels and whether last season's top entries are shown, and
 * scrolling fades the bottom panel in or out.
 */
using System.Collections;
using CUIFrame;
using UnityEngine;

public class RankingBoard : UIBase
{
    [SerializeField] private UIScrollView _rankingView;
    [SerializeField] private UIScrollBar _rankingViewBar;
    [SerializeField] private UIWidget _bottomPanel;
    [SerializeField] private Transform _anchorObejct;

    [SerializeField] private UILabel[] _timeLabels;

    [SerializeField] private UITabBtn[] _tabBtns;

    [SerializeField] private TopRankingItem _topItemRoot;
    [SerializeField] private UIWrapContentPlus _playerListRoot;
    [SerializeField] private UIWrapContentPlus _guildListRoot;
    [SerializeField] private UIWrapContentPlus _lastPlayerListRoot;

    [SerializeField] private GameObject _closeBtn;
    [SerializeField] private GameObject _maskClose;
    [SerializeField] private UILabel _lastRankBtn;
    [SerializeField] private GameObject _backBtn;
    [SerializeField] private GameObject _seasonInfoBtn;

    /// <summary>
    /// Remaining time at which the timer labels are next rewritten; starting at float.MaxValue
    /// makes the first tick always update them.
    /// </summary>
    private float _refreshTargetTime = float.MaxValue;
    /// <summary>
    /// Set by RefreshTimer while the season countdown is positive; SetAllListRoot shows the top
    /// entries only when this is true.
    /// </summary>
    private bool _isShowTopItem = false;
    /// <summary>
    /// Records which fade was last started: true after fading the bottom panel in, false after
    /// fading it out. It keeps each scroll event from restarting the same fade.
    /// </summary>
    private bool _isPlayForward;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        Init();
    }

    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }

    public override void UpdateEvent(bool isRegister)
    {
        // Listeners are added and removed in matching pairs with the same handlers, so the removal
        // branch must mirror any change to the add branch.
        if (isRegister)
        {
            Summoner.Messenger<float>.AddListener(GameTools.ToName(MsgName.RankingBoard_SeasonTimer), RefreshTimer);
            Summoner.Messenger<RankingType>.AddListener(GameTools.ToName(MsgName.RankingBoard_TabChange), RefreshTabUI);
            Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_RankPlayerInfoDataChange), RefreshUI);
            Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_RankFamilyInfoDataChange), RefreshUI);
            Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_RankLastPlayerInfoDataChange), RefreshUI);
        }
        else
        {
            Summoner.Messenger<float>.RemoveListener(GameTools.ToName(MsgName.RankingBoard_SeasonTimer), RefreshTimer);
            Summoner.Messenger<RankingType>.RemoveListener(GameTools.ToName(MsgName.RankingBoard_TabChange), RefreshTabUI);
            Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_RankPlayerInfoDataChange), RefreshUI);
            Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_RankFamilyInfoDataChange), RefreshUI);
            Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_RankLastPlayerInfoDataChange), RefreshUI);
        }
    }

    private void RefreshTimer(float timeRemaining)
    {
        // A value of zero or less, such as the -1 that RankingMgr sends when no season time is
        // left, hides every timer label and the top entries.
        var hasTimeLeft = timeRemaining > 0;
        _isShowTopItem = hasTimeLeft;
        for (int i = 0, length = _timeLabels.Length; i < length; i++)
        {
            _timeLabels[i].gameObject.SetActive(hasTimeLeft);
        }
        // The text is only rewritten once time falls to the target, which then drops by one
        // second. A first tick at 100.0 sets the target to 99.0, ticks at 99.6 and 99.3 return
        // here, and a tick at 99.0 updates again. Visibility above is still refreshed on every
        // tick.
        if (timeRemaining > _refreshTargetTime)
        {
            return;
        }

        _refreshTargetTime = timeRemaining - 1;

        for (int i = 0, length = _timeLabels.Length; i < length; i++)
        {
            // GetTimeStr is given the remaining time plus one second.
            _timeLabels[i].text = GameTools.GetTimeStr(timeRemaining + 1);
        }
    }

    /// <summary>
    /// Handles the three data-change messages. The id argument is not read; the current tab is
    /// redrawn from the latest lists.
    /// </summary>
    private void RefreshUI(int id = 0)
    {
        _rankingView.ResetPosition();
        RefreshTabUI(SingletonObserver<RankingMgr>.Instance.RankingType);
    }

    private void RefreshTabUI(RankingType type)
    {
        // RefreshTopItem runs on every tab change, so the top entries and the player list's
        // position follow the current last-season list.
        RefreshTopItem();
        _rankingView.ResetPosition();

        switch (type)
        {
            case RankingType.Player:
                _backBtn.SetActive(false);
                var rankingList = SingletonObserver<RankingMgr>.Instance.RankingList;
                // An empty list still gets maxIndex 0, so one row is laid out, and
                // OnUpdatePlayerRankItem hides it because Count is not greater than realIndex 0.
                // With 50 entries, maxIndex is 49.
                _playerListRoot.maxIndex = rankingList.Count != 0 ? rankingList.Count - 1 : 0;
                _playerListRoot.Start();
                break;
            case RankingType.Guild:
                _backBtn.SetActive(false);
                var guildRankingList = SingletonObserver<RankingMgr>.Instance.GuildRankingList;
                _guildListRoot.maxIndex = guildRankingList.Count != 0 ? guildRankingList.Count - 1 : 0;
                _guildListRoot.Start();
                break;
            case RankingType.LastPlayer:
                _backBtn.SetActive(true);
                var lastRankingList = SingletonObserver<RankingMgr>.Instance.LastRankingList;
                _lastPlayerListRoot.maxIndex = lastRankingList.Count != 0 ? lastRankingList.Count - 1 : 0;
                _lastPlayerListRoot.Start();
                break;
        }

        // The other lists are hidden only after the active list is rebuilt, and the view is then
        // reset to the top again.
        SetAllListRoot();
        _rankingView.ResetPosition();
        SetBtnState();
    }

    private void Init()
    {
        _rankingView.ResetPosition();
        // Setting the type always broadcasts RankingBoard_TabChange. RefreshTabUI receives it
        // while the listeners from UpdateEvent are registered, so the board opens on the player
        // tab.
        SingletonObserver<RankingMgr>.Instance.RankingType = RankingType.Player;
        RefreshTopItem();
        SetBtnEvent();
        SetOnUpdateEvent();

        // The scroll bar's onChange drives the bottom panel fade in OnViewBarValueChangeEvent.
        EventDelegate.Add(_rankingViewBar.onChange, delegate { OnViewBarValueChangeEvent(); });
    }

    private void RefreshTopItem()
    {
        var lastRankingList = SingletonObserver<RankingMgr>.Instance.LastRankingList;
        _topItemRoot.SetInfo(lastRankingList);
        //如果最后得分排名板没有数据的话，直接把得分排名板往上移
        _playerListRoot.transform.localPosition = lastRankingList.Count > 0
            ? new Vector3(0, 25, 0)
            : new Vector3(0, 150, 0);
    }

    private void SetBtnEvent()
    {
        // Both the close button and the background mask close through RankingMgr.Close, which also
        // clears the cached ranking data.
        UIEventListener.Get(_closeBtn).onClick = delegate
        {
            SingletonObserver<RankingMgr>.Instance.Close();
        };

        UIEventListener.Get(_maskClose).onClick = delegate
        {
            SingletonObserver<RankingMgr>.Instance.Close();
        };

        UIEventListener.Get(_seasonInfoBtn).onClick = delegate
        {
            TextTipBoard.Show(_seasonInfoBtn, new Vector2(0, -70), GameTools.ToLanguage("Ranking_Season_Rules"));
        };

        // Each tab sets RankingType only when it differs, because the setter broadcasts on every
        // assignment and would rebuild the list even on the same tab.
        UIEventListener.Get(_tabBtns[0].gameObject).onClick = delegate
        {
            if (!IsThisRankingType(RankingType.Player))
            {
                SingletonObserver<RankingMgr>.Instance.RankingType = RankingType.Player;
            }
        };

        UIEventListener.Get(_tabBtns[1].gameObject).onClick = delegate
        {
            if (!IsThisRankingType(RankingType.Guild))
            {
                SingletonObserver<RankingMgr>.Instance.RankingType = RankingType.Guild;
            }
        };

        UIEventListener.Get(_lastRankBtn.gameObject).onClick = delegate
        {
            if (!IsThisRankingType(RankingType.LastPlayer))
            {
                SingletonObserver<RankingMgr>.Instance.RankingType = RankingType.LastPlayer;
            }
        };

        // The back button acts only on the last-season tab, and it returns to the current player
        // ranking.
        UIEventListener.Get(_backBtn).onClick = delegate
        {
            if (IsThisRankingType(RankingType.LastPlayer))
            {
                SingletonObserver<RankingMgr>.Instance.RankingType = RankingType.Player;
            }
        };
    }

    private void SetOnUpdateEvent()
    {
        // In each callback, realIndex is used as the zero-based index into the matching RankingMgr
        // list.
        _playerListRoot.onInitializeItem = OnUpdatePlayerRankItem;
        _guildListRoot.onInitializeItem = OnUpdateGuildRankIte;
        _lastPlayerListRoot.onInitializeItem = OnUpdateLastPlayerRankItem;
    }

    public void OnUpdatePlayerRankItem(GameObject go, int index, int realIndex)
    {
        var rankingList = SingletonObserver<RankingMgr>.Instance.RankingList;
        // The list is re-read from RankingMgr on each call. Rows past its end, including the
        // single row of an empty list, are hidden, and realIndex 0 is shown as rank 1.
        if (rankingList.Count > realIndex)
        {
            go.SetActive(true);
            go.GetComponent<PlayerRankingItem>().SetInfo(rankingList[realIndex], realIndex+1);
        }
        else
        {
            go.SetActive(false);
        }
    }

    private void OnUpdateGuildRankIte(GameObject go, int index, int realIndex)
    {
        var guildRankingList = SingletonObserver<RankingMgr>.Instance.GuildRankingList;
        if (guildRankingList.Count > realIndex)
        {
            go.SetActive(true);
            go.GetComponent<FamilyRankingItem>().SetInfo(guildRankingList[realIndex], realIndex + 1);
        }
        else
        {
            go.SetActive(false);
        }
    }

    private void OnUpdateLastPlayerRankItem(GameObject go, int index, int realIndex)
    {
        var lastRankingList = SingletonObserver<RankingMgr>.Instance.LastRankingList;
        if (lastRankingList.Count > realIndex)
        {
            go.SetActive(true);
            go.GetComponent<LastPlayerRankingItem>().SetInfo(lastRankingList[realIndex], realIndex + 1);
        }
        else
        {
            go.SetActive(false);
        }
    }
         
    // 只显示当前选中条目列表(得分排行榜/公会排行榜)，隐藏其他列表
    private void SetAllListRoot()
    {
        // The last-season top entries appear only on the player tab and only while the season
        // countdown is running.
        _topItemRoot.gameObject.SetActive(IsThisRankingType(RankingType.Player) && _isShowTopItem);
        _playerListRoot.gameObject.SetActive(IsThisRankingType(RankingType.Player));
        _guildListRoot.gameObject.SetActive(IsThisRankingType(RankingType.Guild));
        _lastPlayerListRoot.gameObject.SetActive(IsThisRankingType(RankingType.LastPlayer));
    }

    // 检查当前显示条目页(得分排行榜/公会排行榜) RankingType
    private bool IsThisRankingType(RankingType rType)
    {
        bool back = false;

        if (SingletonObserver<RankingMgr>.Instance.RankingType == rType)
        {
            back=true;
        }

        return back;
    }

    // 设置按钮状态
    private void SetBtnState()
    {
        // Only two tab buttons have toggle states; on the LastPlayer tab both keep whatever values
        // they had.
        switch (SingletonObserver<RankingMgr>.Instance.RankingType)
        {
            case RankingType.Player:
                _tabBtns[0].Value = true;
                _tabBtns[1].Value = false;
                break;
            case RankingType.Guild:
                _tabBtns[0].Value = false;
                _tabBtns[1].Value = true;
                break;
        }
    }

    private void OnViewBarValueChangeEvent()
    {
        // Compares the world heights of the top entries and the anchor. Once the top entries rise
        // above the anchor, the bottom panel fades to 1, and once they drop below it, it fades to
        // 0. Equal heights change nothing.
        if (_topItemRoot.transform.position.y > _anchorObejct.position.y && !_isPlayForward)
        {
            _isPlayForward = true;
            // The fade starts from the panel's current alpha, so reversing halfway, say at 0.6,
            // continues from 0.6 instead of jumping.
            Vector2 forwardValue = new Vector2(_bottomPanel.alpha, 1f);
            // A coroutine started by name can be stopped by that name, which ends any fade still
            // running before the new one begins.
            StopCoroutine("Effect");
            StartCoroutine("Effect", forwardValue);
        }

        else if (_topItemRoot.transform.position.y < _anchorObejct.position.y && _isPlayForward)
        {
            _isPlayForward = false;
            Vector2 backValue = new Vector2(_bottomPanel.alpha, 0f);
            StopCoroutine("Effect");
            StartCoroutine("Effect", backValue);
        }
    }

    private IEnumerator Effect(Vector2 alphaInfo)
    {
        var startValue = alphaInfo.x;
        var endValue = alphaInfo.y;
        float time = 0f;
        const float allTime = 0.3f;
        while (time < allTime)
        {
            time += Time.deltaTime;
            // Mathf.Lerp clamps its factor to 1, so the last frame overshooting 0.3 seconds does
            // no harm. Fading from 0.4 to 1, alpha is 0.7 at 0.15 seconds.
            _bottomPanel.alpha = Mathf.Lerp(startValue, endValue, time / allTime);
            yield return 0;
        }
        _bottomPanel.alpha = endValue;
    }
}
