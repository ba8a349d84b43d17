/*
 * Shows the free chest button in the lobby while the component is enabled. It subscribes to chest
 * change and countdown messages in OnEnable and removes the same listeners in OnDisable. Each
 * change reloads the list from LobbyManager, which is sorted by OpenTime, so index 0 is the
 * earliest chest. That first chest drives the timer label and what a click does, while every ready
 * chest lights its matching icon. The whole button stays hidden until the FreeChest function is
 * unlocked.
 */
using UnityEngine;
using System.Collections.Generic;
using Summoner;

public class FreeChestArea : MonoBehaviour {
    [SerializeField]
    private GameObject _freeChestRoot;
    [SerializeField]
    private UILabel _timerLabel;
    [SerializeField]
    private UISprite[] _chestIconSprite;

    private LobbyManager Manager;
    private List<BattleChestData> _freeChestList;

    /// <summary>
    /// Countdown throttle, reset by every Init so the first tick of a new list shows immediately.
    /// </summary>
    private float _refreshTargetTime = float.MaxValue;

    void OnEnable()
    {
        Manager = Singleton<LobbyManager>.Instance;
        Messenger<int>.AddListener(MsgName.Common_FreeChestDataChange.ToName(), Init);
        Messenger<int>.AddListener(MsgName.LobbyBoard_FreeChestChange.ToName(), Init);
        Messenger<int, float>.AddListener(MsgName.LobbyBoard_RefreshFreeChestTime.ToName(), RefreshTimerLabel);
        Init();
    }

    void OnDisable()
    {
        Messenger<int>.RemoveListener(MsgName.Common_FreeChestDataChange.ToName(), Init);
        Messenger<int>.RemoveListener(MsgName.LobbyBoard_FreeChestChange.ToName(), Init);
        Messenger<int, float>.RemoveListener(MsgName.LobbyBoard_RefreshFreeChestTime.ToName(), RefreshTimerLabel);
    }

    /// <summary>
    /// The id parameter lets Init serve as an int message handler and is ignored; the default
    /// allows the plain call from OnEnable.
    /// </summary>
    private void Init(int id = 0)
    {
        _freeChestList = Manager.FreeChestDataList;
        _refreshTargetTime = float.MaxValue;
        RefreshLabelAndSprite();
        SetBtnEvent();
        RefreshDisplay();
    }

    private void RefreshDisplay()
    {
        _freeChestRoot.SetActive(FunctionOpenManager.Instance.GetFunctionIsOpen("FreeChest", false));
    }

    private void RefreshLabelAndSprite()
    {
        if(_freeChestList == null || _freeChestList.Count <= 0)
            return;
        // A ready first chest (timer done and non-zero ChestID) replaces the countdown with the
        // open text; otherwise the label keeps whatever the timer messages wrote.
        if(_freeChestList[0].ChestTimer.TimeRemaining <= 0 && _freeChestList[0].ChestID > 0)
        {
            _timerLabel.text = LocalizationManager.Chest_Open;
        }
        SetChestIcon();
    }

    private void RefreshTimerLabel(int index, float timeRemaining)
    {
        // Uses the same one-second throttle as the battle chest slot: 5.7 sets the target to 4.7,
        // and the label shows 6.7 formatted.
        if (index != 0)
            return;
        if (timeRemaining > _refreshTargetTime)
            return;
        _refreshTargetTime = timeRemaining - 1f;
        // Only the first chest drives the label and moves _refreshTargetTime.
        if(index == 0)
        {
            _timerLabel.text = GameTools.GetTimeStr(timeRemaining + 1);
        }
    }

    private void SetBtnEvent()
    {
        UIEventListener.Get(_freeChestRoot).onClick = (GameObject go) => 
        {
            if(_freeChestList == null || _freeChestList.Count <= 0)
            {
                return;
            }
            // Only the earliest chest can be opened here; a running or empty first chest shows a
            // tip instead of the board.
            if(_freeChestList[0].ChestTimer.TimeRemaining <= 0 && _freeChestList[0].ChestID > 0)
            {
                OpenChestBoard.Show(100001, () => 
                {
                    HttpProtocol.Send_C2SOpenFreeChest();
                });
            }
            else
            {
                MessageTips.Show(LocalizationManager.Tips_Chest_Free_Cant);
            }
        };
    }

    private void SetChestIcon()
    {
        // All icons are reset and hidden first, so icons without a ready chest stay off.
        for(int i = 0, imax = _chestIconSprite.Length; i < imax; i++)
        {
            _chestIconSprite[i].enabled = false;
            PlayTweeners(_chestIconSprite[i].transform, false);
        }
        for(int i = 0, imax = _freeChestList.Count; i < imax; i++)
        {
            // Icon i lights for chest i once its timer is done and its ChestID is non-zero.
            if(_freeChestList[i].ChestTimer.TimeRemaining <= 0 && _freeChestList[i].ChestID > 0) 
            {
                if(null != _chestIconSprite[i])
                {
                    _chestIconSprite[i].enabled = true;
                    PlayTweeners(_chestIconSprite[i].transform, true);
                }
            }
        }
    }

    private void PlayTweeners(Transform tf, bool isPlay)
    {
        if(isPlay)
        {
            // Resetting before PlayForward restarts the tween from its start on each refresh.
            var tweeners = tf.GetComponents<UITweener>();
            for(int i = 0, imax = tweeners.Length; i < imax; i++)
            {
                tweeners[i].ResetToBeginning();
                tweeners[i].PlayForward();
            }
        }
        else
        {
            var tweeners = tf.GetComponents<UITweener>();
            for(int i = 0, imax = tweeners.Length; i < imax; i++)
            {
                // Off means back to the start pose and disabled, so the icon stops animating.
                tweeners[i].ResetToBeginning();
                tweeners[i].enabled = false;
            }
        }
    }
}
