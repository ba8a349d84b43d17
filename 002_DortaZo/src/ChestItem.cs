/*
 * Drives one battle chest slot in the lobby: SetInfo either empties the slot or stores the chest
 * data, shows the model and derives one of three states from its timer and open time. That state
 * picks which labels, effects and model animation are visible and what a click does: it opens the
 * chest info board or the open confirmation. RefreshTimerLabel is fed from outside and updates the
 * countdown and gem cost about once per second. A newly received chest is first parked far away by
 * InitNewCheckMove, then Play flies it along a parabola into the slot while the lobby screen is
 * locked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Summoner;

public class ChestItem : MonoBehaviour 
{
    [SerializeField]
    private Model3DItem _chestModel;
    [SerializeField]
    private Transform _labelRoot;
    [SerializeField]
    private Transform _effectRoot;
    [SerializeField]
    private UILabel _timerLabel;
    [SerializeField]
    private UILabel _arenaLabel;
    [SerializeField]
    private UILabel _openNowLabel;
    [SerializeField]
    private UILabel _openLabel;
    [SerializeField]
    private UILabel _openCostLabel;
    [SerializeField]
    private UISprite _openCostTypeSprite;
    [SerializeField]
    private UILabel _lockLabel;
    [SerializeField]
    private UILabel _emptyLabel;
    [SerializeField]
    private GameObject _openingEffect;
    [SerializeField]
    private GameObject _fallOnEffect;
    [SerializeField]
    private GameObject _parabolaEffect;
    [SerializeField]
    private float _parabolaHeight;
    [SerializeField]
    private Transform _startTransform;
    [SerializeField]
    private Transform _parabolaStartTransform;
    [SerializeField]
    private Transform _parabolaEndTransform;
    [SerializeField]
    private float _duration;

    private BattleChestData _battleChestData;
    private BattleChestState.BattleChestItemState _state;
    /// <summary>
    /// Countdown throttle for RefreshTimerLabel; float.MaxValue lets the first call through.
    /// </summary>
    private float _refreshTargetTime = float.MaxValue;

    /// <summary>
    /// False for an empty slot, since SetInfo clears the data there.
    /// </summary>
    public bool isNewChest
    {
        get
        {
            if (_battleChestData == null)
                return false;
            return _battleChestData.NewCheck;
        }
    }

    /// <summary>
    /// Parks labels, effects and model at a far local offset so nothing shows in the slot until
    /// PlayNewCheck puts them back; call it before Play.
    /// </summary>
    public void InitNewCheckMove()
    {
        Vector3 endPos = new Vector3(15000, 15000, -300);
        _labelRoot.localPosition = endPos;
        _effectRoot.localPosition = endPos;
        _chestModel.transform.localPosition = endPos;
    }

    public void SetInfo(BattleChestData data) 
    {
        SetAllLabelDisable();
        SetAllEffectDisEnable();
        // Missing data, missing item data or a zero chest id all count as an empty slot: the
        // collider is switched off so it cannot be clicked, and only the empty label remains
        // because SetAllLabelDisable already hid the model.
        if(data == null || data.ItemData == null || data.ChestID == 0)
        {
            GetComponent<BoxCollider>().enabled = false;
            _emptyLabel.gameObject.SetActive(true);
            _battleChestData = null;
            return;
        }
        GetComponent<BoxCollider>().enabled = true;
        _battleChestData = data;
        // Resets the countdown throttle so the next timer update is shown at once for the new
        // chest.
        _refreshTargetTime = float.MaxValue;
        _chestModel.gameObject.SetActive(true);
        _chestModel.SetChestInfo(_battleChestData.ItemData.Model, ChestAnimationState.Complete_Shop);
        RefreshItemState();
    }

    private void SetAllLabelDisable()
    {
        _timerLabel.gameObject.SetActive(false);
        _arenaLabel.gameObject.SetActive(false);
        _openNowLabel.gameObject.SetActive(false);
        _openLabel.gameObject.SetActive(false);
        _openCostLabel.gameObject.SetActive(false);
        _lockLabel.gameObject.SetActive(false);
        _emptyLabel.gameObject.SetActive(false);
        // The chest model is hidden here as well, so each state starts from nothing and SetInfo
        // re-enables the model only for a filled slot.
        _chestModel.gameObject.SetActive(false);
    }

    private IEnumerator PlayNewCheck()
    {
        // Locks lobby input for the whole flight; the matching unlock is the last step of this
        // coroutine.
        Messenger<bool>.Broadcast(MsgName.LobbyTop_LockScreen.ToName(), true);
        GameMgr.Instance.CustomEvent("GetBox_" + _battleChestData.ItemData.Quality);
        GameTools.PlayCommonConfigSound("Sound_UI_ChestGet");
        SetNewCheck();
        // Aligns the parabola start with the start marker's world position, so startPos below
        // reflects where the chest comes from.
        _parabolaStartTransform.position = _startTransform.position;
        var time = 0f;
        var startPos = _parabolaStartTransform.localPosition;
        var endPos = _parabolaEndTransform.localPosition;
        _chestModel.transform.localPosition = startPos;
        _parabolaEffect.SetActive(true);
        // Progress is time over _duration: with a 0.5 s duration and 0.1 s frames, value goes 0.2,
        // 0.4 and so on up to 1.0 or slightly past. The end position is set exactly afterwards,
        // and a _duration of zero or less skips the loop and snaps the model to the end.
        while(time < _duration)
        {
            time += Time.deltaTime;
            var value = time / _duration;
            _chestModel.transform.localPosition = GameTools.ParabolaLerp(startPos, endPos, _parabolaHeight, value);
            yield return 0;
        }
        _chestModel.transform.localPosition = endPos;
        var tweeners = _chestModel.GetComponents<UITweener>();
        // The landing sound and fall effect only play when the model has tweeners to animate the
        // landing.
        if(tweeners != null && tweeners.Length > 0)
        {
            GameTools.PlayCommonConfigSound("Sound_UI_ChestReachSlots");
            _fallOnEffect.SetActive(true);
            for(int i = 0, imax = tweeners.Length; i < imax; i++)
            {
                tweeners[i].PlayForward();
            }
        }
        // Labels and effects return to the slot centre, keeping their depth, now that the chest
        // has arrived.
        _labelRoot.localPosition = new Vector3(0, 0, _labelRoot.localPosition.z);
        _effectRoot.localPosition = new Vector3(0, 0, _effectRoot.localPosition.z);
        Messenger.Broadcast(MsgName.GameUIShowManager_OnFinish.ToName());
        Messenger<bool>.Broadcast(MsgName.LobbyTop_LockScreen.ToName(), false);
    }

    private void SetNewCheck()
    {
        // Tells the server this chest is no longer new, before the flight starts.
        HttpProtocol.Send_C2SChangeNewCheck(DortaZo.NewCheckType.BATTLE_CHEST, _battleChestData.ID);
    }

    internal void Play()
    {
        // Starts the coroutine by its name, so renaming PlayNewCheck breaks this call without a
        // compile error.
        StartCoroutine("PlayNewCheck");
    }

    /// <summary>
    /// Opening wins whenever the timer still runs; otherwise an OpenTime of 0 gives NotOpen and any
    /// other value gives CanOpen. The state is only recomputed through SetInfo, not when the timer
    /// reaches zero.
    /// </summary>
    private void RefreshItemState()
    {
        if (_battleChestData.ChestTimer.TimeRemaining > 0)
            _state = BattleChestState.BattleChestItemState.Opening;
        else if (_battleChestData.OpenTime == 0)
            _state = BattleChestState.BattleChestItemState.NotOpen;
        else
            _state = BattleChestState.BattleChestItemState.CanOpen;

        RefreshItemLabelAndSprite();
        SetItemOnClickEvent();
    }
    
    private void RefreshItemLabelAndSprite()
    {
        switch (_state)
        {
            case BattleChestState.BattleChestItemState.NotOpen:
                NotOpenState();
                break;
            case BattleChestState.BattleChestItemState.Opening:
                OpeningState();
                break;
            case BattleChestState.BattleChestItemState.CanOpen:
                CanOpenState();
                break;
            default:
                UnityEngine.Debug.LogError("[Error]ChestItem::RefreshItemLabelAndSprite. _state is not set!");
                break;
        }
    }

    private void SetItemOnClickEvent()
    {
        // Assigning onClick replaces any earlier handler, so repeated SetInfo calls never stack
        // clicks.
        UIEventListener.Get(gameObject).onClick = (GameObject go) => {
            print("ItemOnClick!");
            ItemOnClickEvent();
        };
    }

    public void ItemOnClickEvent()
    {
        switch (_state)
        {
            // Locked or running chests open the info board by instance ID; ready chests show the
            // confirmation board by ChestID and only send the open request once it is confirmed.
            case BattleChestState.BattleChestItemState.NotOpen:
            case BattleChestState.BattleChestItemState.Opening:
                Singleton<ChestInfoMgr>.Instance.Open(_battleChestData.ID);
                break;
            case BattleChestState.BattleChestItemState.CanOpen:
                OpenChestBoard.Show(_battleChestData.ChestID, () => 
                {
                    HttpProtocol.Send_C2SOpenBattleChest(_battleChestData.ID);
                });
                break;
            default:
                Debug.LogError("[Error]ChestItem::ItemEvent. _state is not set!");
                break;
        }
    }

    private void NotOpenState()
    {
        _lockLabel.gameObject.SetActive(true);
        _arenaLabel.gameObject.SetActive(true);
        SetAllEffectDisEnable();

        _chestModel.PlayAnime(ChestAnimationState.Sleep);
        // The second line is the item's OpenTime turned into seconds or whole hours by GetHour.
        _lockLabel.text = LocalizationManager.Chest_Locked + "\n" + GetHour(_battleChestData.ItemData.OpenTime);
        _arenaLabel.text = string.Format(GameTools.ToLanguage("GENERAL_ARENA_LV"), _battleChestData.ItemData.CompetitiveLevel);
    }

    private void OpeningState()
    {
        _openNowLabel.gameObject.SetActive(true);
        _openCostLabel.gameObject.SetActive(true);
        _arenaLabel.gameObject.SetActive(true);
        _timerLabel.gameObject.SetActive(true);
        SetAllEffectDisEnable();
        // Only the running state shows the opening effect; the timer and gem-cost texts are filled
        // by RefreshTimerLabel.
        _openingEffect.SetActive(true);

        _chestModel.PlayAnime(ChestAnimationState.Wait);
        _arenaLabel.text = string.Format(GameTools.ToLanguage("GENERAL_ARENA_LV"), _battleChestData.ItemData.CompetitiveLevel);

        // The cost icon comes from a game setting read as an int and cast to an item drop type.
        _openCostTypeSprite.spriteName = ((ItemDropType)SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.OpenChestCostType_I)).ToIconName();
    }

    private void CanOpenState()
    {
        _openLabel.gameObject.SetActive(true);
        SetAllEffectDisEnable();

        _chestModel.PlayAnime(ChestAnimationState.Complete);
    }

    public void RefreshTimerLabel(float timeRemaining)
    {
        // _refreshTargetTime only falls until SetInfo resets it; a later, larger remaining time is
        // ignored until it drops below the last target.
        if (timeRemaining > _refreshTargetTime)
            return;
        // The next update comes only once the time drops by one second: 10.4 sets the target to
        // 9.4, so 10.0 is skipped and 9.3 is shown. The label shows timeRemaining plus one (11.4
        // for the first call), and the gem cost is recomputed on each shown tick.
        _refreshTargetTime = timeRemaining - 1f;
        _timerLabel.text = GameTools.GetTimeStr(timeRemaining + 1);
        _openCostLabel.text = _battleChestData.GetTimeCostGems().ToString();
    }

    private bool IsAnyChestOpening() 
    {
        bool result = false;
        List<BattleChestData> ChestTimerDataList = SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetDataList<BattleChestData>();
        for(int i = 0, length = ChestTimerDataList.Count; i < length; i++)
        {
            if(ChestTimerDataList[i].ChestTimer.TimeRemaining > 0)
            {
                result = true;
                break;
            }
        }
        return result;
    }

    private string GetHour(long allSec)
    {
        // Under a minute shows seconds; otherwise it shows whole hours by integer division, so
        // 7200 gives 2 and 5400 gives 1.
        if(allSec < 60)
            return allSec + LocalizationManager.GENERAL_BTN_SEC;
        return (allSec / 3600) + LocalizationManager.GENERAL_TIME_HOUR;
    }

    private void SetAllEffectDisEnable()
    {
        // Both effects are turned off so that each state shows only what it needs.
        _openingEffect.SetActive(false);
        _fallOnEffect.SetActive(false);
    }
}
