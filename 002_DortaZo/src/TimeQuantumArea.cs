/*
 * Shows exactly one of three child state objects, the one matching BattleCardDataManager's
 * TimeAreaType. On every enable it looks up the children, refreshes them and starts listening to
 * timer messages, and it stops listening on disable. Among timer messages, only
 * Tips_TimeAreaTypeChange triggers a refresh.
 */
using DortaZo;
using UnityEngine;

/// <summary>
/// 时间区域
/// </summary>
public class TimeQuantumArea : MonoBehaviour
{
    /// <summary> 时间区域：正常状态 </summary>
    private GameObject _normalState;
    /// <summary> 时间区域：双倍状态 </summary>
    private GameObject _doubleState;
    /// <summary> 时间区域：一击必杀状态 </summary>
    private GameObject _suddenDeathState;

    public void OnEnable()
    {
        Init();
        Summoner.Messenger<TimerType>.AddListener(GameTools.ToName(MsgName.BattleCardManager_Timer), RefreshTimer);
    }

    public void OnDisable()
    {
        Summoner.Messenger<TimerType>.RemoveListener(GameTools.ToName(MsgName.BattleCardManager_Timer), RefreshTimer);
    }

    public void RefreshTimer(TimerType type)
    {
        if (type == TimerType.Tips_TimeAreaTypeChange)
        {
            Refresh();
        }
    }

    private void Init()
    {
        Transform t = transform;
        // Children are found by exact name, so each of the three must exist under this object.
        _normalState = t.FindChild("NormalState").gameObject;
        _doubleState = t.FindChild("DoubleState").gameObject;
        _suddenDeathState = t.FindChild("SuddenDeathState").gameObject;
        Refresh();
    }

    private void Refresh()
    {
        // A phase matching none of the three types leaves all three objects hidden.
        _normalState.SetActive(SingletonMonoBehaviour<BattleCardDataManager>.Instance.TimeAreaType == GameTimePartType.GAME_TIMEPART_NORMAL);
        _doubleState.SetActive(SingletonMonoBehaviour<BattleCardDataManager>.Instance.TimeAreaType == GameTimePartType.GAME_TIMEPART_DOUBLE_POWER);
        _suddenDeathState.SetActive(SingletonMonoBehaviour<BattleCardDataManager>.Instance.TimeAreaType == GameTimePartType.GAME_TIMEPART_DIE_AT_ONCE);
    }
}
