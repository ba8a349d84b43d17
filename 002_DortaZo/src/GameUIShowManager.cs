/*
 * Queues UI show entries per game state and plays them one at a time. AddUIShowAction files each
 * entry into a Lobby or BattleEnd list. When a Common_GameStateChange message names one of those
 * states, that list runs its init actions, is sorted by priority, and shows its first entry after
 * that entry's delay. Each later GameUIShowManager_OnFinish message shows the next entry, so the
 * queue moves forward only when that message is broadcast.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Summoner;

public class GameUIShowManager : SingletonMonoBehaviour<GameUIShowManager>
{
    /// <summary>
    /// 大厅界面的执行脚本
    /// </summary>
    private  List<GameUIShowData> LobbyGameUIShowList = new List<GameUIShowData>();


    /// <summary>
    /// 结算界面的执行脚本
    /// </summary>
    private List<GameUIShowData> BattleEndGameUIShowList = new List<GameUIShowData>();

    /// <summary>
    /// 当前执行的脚本
    /// </summary>
    private List<GameUIShowData> ExecuteActionList;

    protected override void Init()
    {
        base.Init();
        Messenger<GameState>.AddListener(GameTools.ToName(MsgName.Common_GameStateChange), SetExecuteActionList);
        Messenger.AddListener(GameTools.ToName(MsgName.GameUIShowManager_OnFinish), OnFinish);
    }

    public void Clear()
    {
        if (ExecuteActionList != null && ExecuteActionList.Count > 0)
        {
            ExecuteActionList.Clear();
        }
        if (LobbyGameUIShowList != null && LobbyGameUIShowList.Count > 0)
        {
            LobbyGameUIShowList.Clear();
        }
        if (BattleEndGameUIShowList != null && BattleEndGameUIShowList.Count > 0)
        {
            BattleEndGameUIShowList.Clear();
        }
    }
    /// <summary>
    /// An entry whose ShowState is neither Lobby nor BattleEnd is dropped without notice.
    /// </summary>
    public void AddUIShowAction(GameUIShowData data)
    {
        switch (data.ShowState)
        {
            case GameState.Lobby:
                LobbyGameUIShowList.Add(data);
                break;
            case GameState.BattleEnd:
                BattleEndGameUIShowList.Add(data);
                break;
        }
    }
    private void SetExecuteActionList(GameState state)
    {
        switch (state)
        {
            case GameState.Lobby:
                SetExecuteActionList(LobbyGameUIShowList);
                break;
            case GameState.BattleEnd:
                SetExecuteActionList(BattleEndGameUIShowList);
                break;
            default:
                break;

        }
    }
    private void SetExecuteActionList(List<GameUIShowData> list)
    {
        // The stored list itself becomes the current list, so entries that ExecuteAction removes
        // are gone from the Lobby or BattleEnd list as well.
        ExecuteActionList = list;
        for (int i = 0, N = ExecuteActionList.Count; i < N; i++)
        {
            if (ExecuteActionList[i].InitAction != null)
            {
                ExecuteActionList[i].InitAction();
            }
        }
        if (ExecuteActionList != null && ExecuteActionList.Count > 0)
        {
            // Sorts in ascending order of the numeric priority, so priorities 3, 1, 2 run as 1, 2,
            // 3. List.Sort is not stable, so entries with equal priorities may swap places.
            ExecuteActionList.Sort((item1, item2) =>
            {
                return ((int)item1.ShowPriority).CompareTo((int)item2.ShowPriority);
            });
            StartCoroutine(ExecuteAction());
        }
    }
    private void OnFinish()
    {
        if (ExecuteActionList != null && ExecuteActionList.Count > 0)
            StartCoroutine(ExecuteAction());
    }

    private IEnumerator ExecuteAction()
    {
        // The head is removed before the delay starts, so an OnFinish that arrives during the wait
        // starts the next entry in a second coroutine running alongside this one.
        GameUIShowData data = ExecuteActionList[0];
        ExecuteActionList.RemoveAt(0);
        yield return new WaitForSeconds(data.DelayTime);
        data.ShowAction();
    }
}
