/*
 * Fills one battle-history entry from an ActivityLogData. SetInfo stores the record, then sets up
 * the labels, both player slots, both team lists and the buttons in that order, and each step
 * reads the stored _activityLogData. The result text and the trophy tint use ActivityLogManager's
 * win, lost or draw colour. Elapsed time is measured against GameMgr's server time. SetItemHeight
 * is called separately to switch the entry between a compact layout and a full one that shows both
 * battle teams.
 */
using UnityEngine;
public class ActivityLogItem : MonoBehaviour
{
    [SerializeField]
    private GameObject _myPlayerBtn;
    [SerializeField]
    private GameObject _enemyPlayerBtn;
    [SerializeField]
    private UILabel _getTropyLabel;
    [SerializeField]
    private UILabel _timerLabel;
    [SerializeField]
    private UILabel _winStateLabel;
    [SerializeField]
    private SlotBase _playerSlot;
    [SerializeField]
    private SlotBase _enemySlot;

    [SerializeField]
    private UIItemCollection _playerBattleTeamCardCollection;
    [SerializeField]
    private UIItemCollection _enemyBattleTeamCardCollection;

    [SerializeField]
    private Transform _playerBattleTeamRoot;
    [SerializeField]
    private Transform _enemyBattleTeamRoot;
    [SerializeField]
    private Transform _btnsRoot;
    [SerializeField]
    private Transform _labelRoot;
    [SerializeField]
    private UISprite _background;


    [SerializeField]
    private GameObject btn_share;
    [SerializeField]
    private GameObject btn_watch;
    /// <summary>
    /// Record shared by every Set* method and by the click handlers from SetBtnEvent; those
    /// handlers read the field when clicked, so they always act on the most recently set record.
    /// </summary>
    private ActivityLogData _activityLogData;
    public void SetInfo(ActivityLogData data)
    {
        // Must be stored before the calls below, which read the field instead of taking the data
        // as an argument.
        _activityLogData = data;
        SetLabel();
        SetPlayerInfo();
        SetEnemyInfo();
        SetPlayerBattleTeamList();
        SetEnemyBattleTeamList();
        SetBtnEvent();
    }
    void SetLabel()
    {
        _getTropyLabel.text = _activityLogData.GetTropy.ToString();
        // Elapsed time is server time minus the record's LastTime, formatted by
        // GameTools.GetTimeStr and followed by the localized suffix.
        _timerLabel.text = GameTools.GetTimeStr(SingletonMonoBehaviour<GameMgr>.Instance.ServerTime - _activityLogData.LastTime) + LocalizationManager.GENERAL_TIME_AGO;
        int state = _activityLogData.WinState;

        // Only the sign of WinState matters: positive is a victory, negative a defeat and zero a
        // draw, so 3 and 1 both show victory. The same parsed colour tints the trophy label and is
        // encoded into the result text.
        if (state > 0)
        {
            _getTropyLabel.color = NGUIText.ParseColor(Singleton<ActivityLogManager>.Instance.WinColor);
            _winStateLabel.text = NGUIText.EncodeColor(LocalizationManager.GENERAL_RESULT_VICTORY, NGUIText.ParseColor(Singleton<ActivityLogManager>.Instance.WinColor));
        }
        else if (state < 0)
        {
            _getTropyLabel.color = NGUIText.ParseColor(Singleton<ActivityLogManager>.Instance.LostColor);
            _winStateLabel.text = NGUIText.EncodeColor(LocalizationManager.GENERAL_RESULT_DEFEAT, NGUIText.ParseColor(Singleton<ActivityLogManager>.Instance.LostColor));
        }
        else
        {
            _getTropyLabel.color = NGUIText.ParseColor(Singleton<ActivityLogManager>.Instance.DrawColor);
            _winStateLabel.text = NGUIText.EncodeColor(LocalizationManager.GENERAL_RESULT_DRAW, NGUIText.ParseColor(Singleton<ActivityLogManager>.Instance.DrawColor));
        }
    }
    void SetPlayerInfo()
    {
        _playerSlot.SetInfo(_activityLogData.PlayerRecordUser);
    }
    void SetEnemyInfo()
    {
        _enemySlot.SetInfo(_activityLogData.EnemyRecordUser);
    }

    void SetPlayerBattleTeamList()
    {
        // With no player record, SetItemInfo is not called and the collection keeps whatever it
        // showed before.
        if (_activityLogData.PlayerRecordUser == null)
        {
            return;
        }
        // Each ObjectData in the record's ObjectData_List fills one card slot. dataTemp is a fresh
        // local for each slot, so each click handler opens CardInfoBoard with its own card's TID.
        _playerBattleTeamCardCollection.SetItemInfo(_activityLogData.PlayerRecordUser.QueryList<ObjectData>(GameTools.ToName(DisplayType.ObjectData_List)), delegate(MonoBehaviour slot, object data, int index)
        {
            SlotBase item = slot.GetComponent<SlotBase>();
            ObjectData dataTemp = data as ObjectData;
            item.SetInfo(dataTemp);
            UIEventListener.Get(item.gameObject).onClick = delegate(GameObject go)
            {
                CardInfoBoard.Show(dataTemp.QueryInt(GameTools.ToName(DisplayType.TID)));
            };
        }, true);
    }
    void SetEnemyBattleTeamList()
    {
        // Mirrors the player list for the enemy record; a missing enemy record leaves the enemy
        // collection untouched.
        if (_activityLogData.EnemyRecordUser == null)
        {
            return;
        }
        _enemyBattleTeamCardCollection.SetItemInfo(_activityLogData.EnemyRecordUser.QueryList<ObjectData>(GameTools.ToName(DisplayType.ObjectData_List)), delegate(MonoBehaviour slot, object data, int index)
        {
            SlotBase item = slot.GetComponent<SlotBase>();
            ObjectData dataTemp = data as ObjectData;
            item.SetInfo(dataTemp);
            UIEventListener.Get(item.gameObject).onClick = delegate(GameObject go)
            {
                CardInfoBoard.Show(dataTemp.QueryInt(GameTools.ToName(DisplayType.TID)));
            };
        }, true);
    }

    void SetBtnEvent()
    {
        // An NPC opponent is opened from NpcObjectData with a fourth argument of true; otherwise
        // the enemy's record user is shown. The enemy menu passes true as the third argument and
        // the own-player menu passes false.
        UIEventListener.Get(_enemyPlayerBtn).onClick = delegate(GameObject go)
        {
            if (_activityLogData.NpcObjectData == null)
            {
                InfoMenuBoard.Open(_enemyPlayerBtn.transform.position, _activityLogData.EnemyRecordUser, true);
            }
            else
            {
                InfoMenuBoard.Open(_enemyPlayerBtn.transform.position, _activityLogData.NpcObjectData, true, true);
            }
        };
        UIEventListener.Get(_myPlayerBtn).onClick = delegate(GameObject go)
        {
            InfoMenuBoard.Open(_myPlayerBtn.transform.position, _activityLogData.PlayerRecordUser, false);
        };
        UIEventListener.Get(btn_share).onClick = (go) =>
        {
            // Sharing needs a guild: a GuildID of 0 shows the no-guild tip and returns before
            // VideoShareBoard opens.
            if (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I) == 0)
            {
                MessageTips.Show(LocalizationManager.No_Guild);
                return;
            }
            VideoShareBoard.Show(_activityLogData.RecordTitleData);
        };
        UIEventListener.Get(btn_watch).onClick = (go) =>
        {
            // The watch button only shows a fixed tip message.
            MessageTips.Show("功能暂未开放");
        };
    }

    /// <summary>
    /// With isSimple true, both team roots move to invisiblePos, the background is 200 high and the
    /// label and button rows sit at y 31. With false, the teams sit at x -188 and 188, the
    /// background is 374 high and the rows are at y -103.
    /// </summary>
    public void SetItemHeight(bool isSimple)
    {
        Vector3 invisiblePos = new Vector3(15000, 20, 0);
        _playerBattleTeamRoot.localPosition = isSimple ? invisiblePos : new Vector3(-188, 20, 0);
        _enemyBattleTeamRoot.localPosition = isSimple ? invisiblePos : new Vector3(188, 20, 0);
        _background.height = isSimple ? 200 : 374;
        float height = isSimple ? 31 : -103;
        // Only y changes; the current x and z of both rows are kept.
        _labelRoot.localPosition = new Vector3(_labelRoot.localPosition.x, height, _labelRoot.localPosition.z);
        _btnsRoot.localPosition = new Vector3(_btnsRoot.localPosition.x, height, _btnsRoot.localPosition.z);
    }
}
