/*
 * Shows the details of one battle chest along with its unlock or open-now buttons. It reads the
 * chest from the ChestInfoMgr singleton, which holds the index chosen before the board was opened.
 * Each open runs Init, which hides the optional labels, picks a state from the chest timers, lays
 * out the buttons for that state, then fills in names, drop counts and layout. While registered,
 * two messages keep the board current: a chest change closes or rebuilds it, and timer ticks
 * rewrite the countdown and the cost. Button actions go back to the manager, which sends the
 * requests and closes the board.
 */
using UnityEngine;
using System.Collections.Generic;
using CUIFrame;
using Summoner;

public class ChestInfoBoard : UIBase
{
    #region ●变数
    [SerializeField]
    private GameObject _maskClose;
    [SerializeField]
    private Transform _topArea;
    [SerializeField]
    private GameObject _bottomArea;

    [SerializeField]
    private UILabel _goldTitleLabel; //金币

    [SerializeField]
    private UILabel _cardTitleLabel; //卡牌
    
    [SerializeField]
    private Model3DItem _chestModel;//宝箱

    [SerializeField]
    private UILabel _leastCardTitleLabel; //至少
    
    [SerializeField]
    private UILabel _arenaLevelLabel; //竞技场等级
    
    [SerializeField]
    private UILabel _chestTypeLabel;

    [SerializeField]
    private UILabel _goldLabel; //金币数量

    [SerializeField]
    private UILabel _cardCountLabel; //卡牌数量

    [SerializeField]
    private UILabel _leastCardLabel_1; //稀有数量
    
    [SerializeField]
    private UILabel _leastCardLabel_2; //史诗数量
    
    [SerializeField]
    private UILabel _rarityLabel_1; //稀有

    [SerializeField]
    private UILabel _rarityLabel_2; //史诗

    [SerializeField]
    private UILabel _chestStateLab; //宝箱开启状况

    [SerializeField]
    private UILabel _unlockBtn; //解锁

    [SerializeField]
    private UILabel _openNowBtn; //解锁按钮文字

    [SerializeField]
    private UILabel _openNowGemsLabel; //开启所需钻石

    [SerializeField]
    private UISprite _openCostTypeSprite;

    [SerializeField]
    private UILabel _battleChestOpenNowLabel;

    [SerializeField]
    private GameObject _OpenTimeTitle;

    /// <summary>
    /// Chosen by SetChestState. It decides which buttons are shown and which click handler gets
    /// attached.
    /// </summary>
    private BattleChestState.BattleChestListState _state;
    private ChestInfoMgr Manager;
    /// <summary>
    /// Set to true by SetCardDrop when the chest has a rare or epic minimum. SetBottomArea and
    /// SetPosition read it afterwards.
    /// </summary>
    private bool _isShowBottomArea = false;
    #endregion
    #region ●界面流程
    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        Init();
    }
    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }
    /// <summary>
    /// Called with true to attach and with false to detach. Both branches must name the same
    /// handlers so the removal matches the earlier registration.
    /// </summary>
    public override void UpdateEvent(bool isRegister)
    {
        if (isRegister)
        {
            Messenger<int>.AddListener(GameTools.ToName(MsgName.LobbyBoard_BattleChestChange), RefreshInfo);
            Messenger<int, float>.AddListener(GameTools.ToName(MsgName.LobbyBoard_RefreshBatttleChestTime), RefreshTimerLabel);
        }
        else
        {
            Messenger<int>.RemoveListener(GameTools.ToName(MsgName.LobbyBoard_BattleChestChange), RefreshInfo);
            Messenger<int, float>.RemoveListener(GameTools.ToName(MsgName.LobbyBoard_RefreshBatttleChestTime), RefreshTimerLabel);
        }
    }
    /// <summary>
    /// Order matters: state and buttons are set before the labels. Inside SetLabelAndSprite, the
    /// drop labels are filled before the bottom-area and position steps, which read what the drop
    /// labels set.
    /// </summary>
    private void Init()
    {
        Manager = Singleton<ChestInfoMgr>.Instance;
        // Hides the rare, epic and state labels first, so only drops present in this chest, or a
        // running timer, turn them back on.
        InitActive();
        SetChestState();
        SetLabelAndSprite();
    }
    private void InitActive()
    {
        _leastCardLabel_1.gameObject.SetActive(false);
        _leastCardLabel_2.gameObject.SetActive(false);
        _chestStateLab.gameObject.SetActive(false);
    }
    private void SetLabelAndSprite()
    {
        BattleChestData chestData = Manager.ChestData;
        if (chestData == null)
        {
            Debug.LogError("[Error]ChestInfoBoard::SetLabelAndSprite. chestData is not exist!");
            return;
        }
        _chestTypeLabel.text = GameTools.ToLanguage(chestData.ItemData.Name);
        _arenaLevelLabel.text = string.Format(GameTools.ToLanguage("GENERAL_ARENA_LV"), chestData.ItemData.CompetitiveLevel);
        _goldTitleLabel.text = LocalizationManager.Gold;
        _cardTitleLabel.text = LocalizationManager.Cards;
        _leastCardTitleLabel.text = LocalizationManager.Shop_Chest_of_at_least;
        _unlockBtn.text = LocalizationManager.Chest_Unlock;
        _openNowBtn.text = LocalizationManager.Chest_Unlock_Now;

        SetIconTexture(chestData);
        SetCardDropLabel(chestData.ItemData);
        SetBottomArea();
        SetPosition();
        CurrentTimerLabel();
    }
    private void CurrentTimerLabel()
    {
        // Only a chest with time left gets a countdown. Otherwise the state label stays as
        // InitActive or SetNotOpen left it.
        if (Manager.ChestData.ChestTimer.TimeRemaining > 0)
        {
            _chestStateLab.gameObject.SetActive(true);
            // One second is added to round up and absorb timer drift. For example, 59.4 seconds
            // left is passed as 60.4, so the label does not read a second short.
            _chestStateLab.text = GameTools.GetTimeStr((float)Manager.ChestData.ChestTimer.TimeRemaining + 1);//进一法 防止定时器误差
        }
    }
    private void SetBattleChestOpenNowCountInfo()
    {
        // With the open-now flag set, the label shows the remaining open-now count through the
        // localized format. Without the flag, the label is cleared.
        if (SingletonMonoBehaviour<GameMgr>.Instance.QueryBool(DataType.BattleChestOpenNowFlag_B))
        {
            _battleChestOpenNowLabel.text = string.Format(LocalizationManager.Tips_OpenChestTime, SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.BattleChestOpenNowCount_I));
        }
        else
        {
            _battleChestOpenNowLabel.text = string.Empty;
        }
    }
    private void SetIconTexture(BattleChestData chestData)
    {
        _chestModel.SetChestInfo(chestData.ItemData.Model, ChestAnimationState.Get);
    }
    private void SetChestState()
    {
        BattleChestData chestData = Manager.ChestData;
        if (chestData == null)
        {
            Debug.LogError("[Error]ChestInfoBoard::SetLabelAndSprite. chestData is not exist!");
            return;
        }
        // There are three cases. If some chest is counting down and it is this one, the state is
        // Opening. If some other chest is counting down, it is NotOpen. If no chest is counting
        // down, this one can be unlocked. A null chest returns early and leaves _state and the
        // buttons unchanged.
        if (Manager.IsAnyChestOpening())
        {
            if (chestData.ChestTimer.TimeRemaining > 0)
            {
                _state = BattleChestState.BattleChestListState.Opening;
            }
            else
            {
                _state = BattleChestState.BattleChestListState.NotOpen;
            }
        }
        else
        {
            _state = BattleChestState.BattleChestListState.Unlock;
        }
        SetChestInfo();
        SetBtnEvent();
    }
    private void SetBtnEvent()
    {
        // Handlers are assigned, not added, so re-running Init replaces the earlier closures
        // instead of stacking them.
        UIEventListener.Get(_maskClose).onClick = (GameObject go) => { Manager.Close(); };

        switch (_state)
        {
            case BattleChestState.BattleChestListState.NotOpen:
            case BattleChestState.BattleChestListState.Opening:
                UIEventListener.Get(_openNowBtn.gameObject).onClick = (GameObject go) =>
                {
                    // When the open-now flag is on, the open-now count gates the action: above
                    // zero it calls the manager, and at zero or below it shows a tip instead.
                    // Without the flag there is no count limit.
                    if (SingletonMonoBehaviour<GameMgr>.Instance.QueryBool(DataType.BattleChestOpenNowFlag_B))
                    {
                        if (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.BattleChestOpenNowCount_I) > 0)
                        {
                            Manager.OpenNowBtnEvent();
                        }
                        else
                        {
                            MessageTips.Show(LocalizationManager.Tips_OpenChestTimeOut);
                        }
                    }
                    else
                    {
                        Manager.OpenNowBtnEvent();
                    }
                };
                break;
            case BattleChestState.BattleChestListState.Unlock:
                UIEventListener.Get(_unlockBtn.gameObject).onClick = (GameObject go) =>
                {
                    Manager.UnlockBtnEvent();
                };
                break;
        }
    }
    private void SetChestInfo()
    {
        switch (_state)
        {
            case BattleChestState.BattleChestListState.NotOpen:
                SetNotOpen();
                break;
            case BattleChestState.BattleChestListState.Opening:
                SetOpening();
                break;
            case BattleChestState.BattleChestListState.Unlock:
                SetUnlock();
                break;
        }
    }
    private void SetOpening()
    {
        // Opening shows the time title and the open-now button. The cost text itself is written by
        // RefreshTimerLabel on each accepted timer tick.
        _OpenTimeTitle.SetActive(true);
        _unlockBtn.gameObject.SetActive(false);
        _openNowBtn.gameObject.SetActive(true);
        // The cost icon follows the cost type stored in GameMgr, cast to ItemDropType. This is the
        // same value OpenNowBtnEvent switches on to decide which currency to check.
        _openCostTypeSprite.spriteName = GameTools.ToIconName((ItemDropType)SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.OpenChestCostType_I));
        SetBattleChestOpenNowCountInfo();
    }
    private void SetNotOpen()
    {
        _OpenTimeTitle.SetActive(false);
        _unlockBtn.gameObject.SetActive(false);
        _openNowBtn.gameObject.SetActive(true);
        _chestStateLab.gameObject.SetActive(true);
        // Red or white, depending on whether the manager finds the player able to pay the cost.
        _openNowGemsLabel.color = Manager.GetOpenNowLabelColor();
        _openNowGemsLabel.text = Manager.ChestData.GetTimeCostGems().ToString();
        _openCostTypeSprite.spriteName = GameTools.ToIconName((ItemDropType)SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.OpenChestCostType_I));
        _chestStateLab.text = LocalizationManager.Chest_Anotherchest;
        SetBattleChestOpenNowCountInfo();
    }
    private void SetUnlock()
    {
        _OpenTimeTitle.SetActive(false);
        _openNowBtn.gameObject.SetActive(false);
        _unlockBtn.gameObject.SetActive(true);
    }
    private void RefreshInfo(int index)
    {
        // A change to the displayed chest closes the board. A change to any other chest rebuilds
        // it, because that can switch this chest between NotOpen, Opening and Unlock.
        if (Manager.ChestIndex == index)
        {
            Manager.Close();
        }
        else
        {
            Init();
        }
    }
    /// <summary>
    /// Threshold for accepting timer ticks. It starts at the largest float, so the first tick is
    /// always accepted.
    /// </summary>
    private float _refreshTargetTime = float.MaxValue;
    private void RefreshTimerLabel(int index, float timeRemaining)
    {
        // A tick is accepted only once the time is at or below the threshold, which sits one
        // second under the last accepted value. For example, 30.0 is accepted and sets the
        // threshold to 29.0; 29.5 is then skipped; 28.9 is accepted and sets it to 27.9. The
        // threshold moves on a tick for any chest, before the ID check.
        if (timeRemaining > _refreshTargetTime)
        {
            return;
        }
        _refreshTargetTime = timeRemaining - 1;
        BattleChestData chestData = Manager.ChestData;
        if (chestData == null)
        {
            Debug.LogError("[Error]ChestInfoBoard::RefreshTimerLabel. chestData is not exist!");
            return;
        }
        // Compares against the chest's ID, the same value GetOpeningChestIndex collects. On a
        // match it refreshes the countdown and the cost colour and amount together.
        if (chestData.ID == index)
        {
            _chestStateLab.gameObject.SetActive(true);
            _chestStateLab.text = GameTools.GetTimeStr(timeRemaining + 1);//进一法 防止定时器误差
            _openNowGemsLabel.color = Manager.GetOpenNowLabelColor();
            _openNowGemsLabel.text = chestData.GetTimeCostGems().ToString();
        }
    }
    #endregion
    #region ●补丁区
    private void SetBottomArea()
    {
        _bottomArea.SetActive(_isShowBottomArea);
    }
    private void SetCardDropLabel(TD_ItemData tdata)
    {
        // Each key is an ItemDropType value and each value is the text shown after an x, so a Gold
        // entry of 120 shows x120.
        Dictionary<int, string> dropInfo = tdata.GetDropInfo();
        foreach (var item in dropInfo)
        {
            SetCardDrop((ItemDropType)item.Key, item.Value);
        }
    }
    private void SetCardDrop(ItemDropType type, string info)
    {
        switch (type)
        {
            case ItemDropType.Gold:
                _goldLabel.text = "x" + info;
                break;
            case ItemDropType.Card:
                _cardCountLabel.text = "x" + info;
                break;
            case ItemDropType.Rare_Card:
                _isShowBottomArea = true;
                _leastCardLabel_1.gameObject.SetActive(true);
                _leastCardLabel_1.text = "x" + info;
                _rarityLabel_1.text = LocalizationManager.Rarity_Name_Rare;
                break;
            case ItemDropType.Epic_Card:
                _isShowBottomArea = true;
                _leastCardLabel_2.gameObject.SetActive(true);
                _leastCardLabel_2.text = "x" + info;
                _rarityLabel_2.text = LocalizationManager.Rarity_Name_Epic;
                break;
            // Tale cards, and any type not listed here, leave the labels untouched.
            case ItemDropType.Tale_Card:
                break;
        }
    }
    private void SetPosition()
    {
        // When there is no rare minimum, the epic label moves into the rare label's slot so it
        // does not appear after a gap. This relies on InitActive and SetCardDrop having run first.
        if (!_leastCardLabel_1.isActiveAndEnabled)
        {
            Vector3 pos = _leastCardLabel_1.transform.position;
            _leastCardLabel_2.transform.position = pos;
        }
        if (!_isShowBottomArea)
        {
            // Without a bottom area, the top area is set to local y 9 with z reset to 0, keeping
            // its x.
            _topArea.localPosition = new Vector3(_topArea.localPosition.x, 9, 0);
        }
    }
    #endregion
}
