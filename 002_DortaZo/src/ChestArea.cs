/*
 * Shows the lobby's battle chest slots, one ChestItem per entry in LobbyManager's
 * BattleChestDataList. On enable it rebuilds the whole list from that data and subscribes five
 * messenger handlers that all address a slot by index: data changes refill one slot, a timer
 * message pushes a remaining time to a slot, and two others start a chest's intro or play
 * animation. OnDisable removes the same five listeners. Every handler reaches slots through
 * ChestItemList, so an index is only meaningful against the items the last rebuild produced.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using SDK;

public class ChestArea : MonoBehaviour
{
    [SerializeField]
    private Vector3[] _chestItemPositions;

    [SerializeField]
    private ChestItem _chestItemTemplate;

    private UIList<ChestItem, BattleChestData> _chestItem = null;
    /// <summary>
    /// Created on first access from the serialized template, count limit, width and height; those
    /// fields are read only at that moment, so changing them later does not resize an existing
    /// list.
    /// </summary>
    private UIList<ChestItem, BattleChestData> ChestItemList { get { return _chestItem ?? (_chestItem = new UIList<ChestItem, BattleChestData>(_chestItemTemplate, _countLimit, _width, _height)); } }
    [SerializeField]
    private float _height = 160;

    [SerializeField]
    private float _width = 135;

    [SerializeField]
    private int _countLimit = 1;

    private void OnEnable()
    {
        // The list is built before any listener is added, so no event can index into slots that do
        // not exist yet.
        Init();
        // Both the common data-change message and the lobby chest-change message lead to the same
        // single-slot refresh.
        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_BattleChestDataChange), RefreshChestItem);
        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.LobbyBoard_BattleChestChange), RefreshChestItem);
        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.LobbyBoard_InitPlayNewBattleChest), InitPlayChest);
        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.LobbyBoard_PlayNewBattleChest), PlayChest);
        Summoner.Messenger<int, float>.AddListener(GameTools.ToName(MsgName.LobbyBoard_RefreshBatttleChestTime), RefreshChestItemTimerLabel);
    }

    private void OnDisable()
    {
        // Each removal must match an AddListener in OnEnable by name and handler, or a disabled
        // area would keep receiving messages.
        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_BattleChestDataChange), RefreshChestItem);
        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.LobbyBoard_BattleChestChange), RefreshChestItem);
        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.LobbyBoard_InitPlayNewBattleChest), InitPlayChest);
        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.LobbyBoard_PlayNewBattleChest), PlayChest);
        Summoner.Messenger<int, float>.RemoveListener(GameTools.ToName(MsgName.LobbyBoard_RefreshBatttleChestTime), RefreshChestItemTimerLabel);
    }

    private void Init()
    {
        RefreshChestItemList();
    }

    /// <summary>
    /// The index is not range-checked here, unlike in RefreshChestItem.
    /// </summary>
    private void RefreshChestItemTimerLabel(int index, float timeRemaining)
    {
        ChestItemList[index].RefreshTimerLabel(timeRemaining);
    }

    private void RefreshChestItemList()
    {
        List<BattleChestData> datas = Singleton<LobbyManager>.Instance.BattleChestDataList;
        ChestItemList.SetInfo(datas, (slot, data, index) =>
        {
            slot.SetInfo(data);
        });

        // Positions are applied only when there is a serialized position for every item; with 3
        // items and 2 positions no item is moved and all keep the list's own layout.
        if (ChestItemList.Count <= _chestItemPositions.Length)
        {
            for (int i = 0, count = ChestItemList.Count; i < count; ++i)
            {
                ChestItemList[i].transform.localPosition = _chestItemPositions[i];
            }
        }
    }

    private void RefreshChestItem(int index)
    {
        // Rejects an index past the last slot: with Count 1 and index 1, 0 < 1 holds, so the call
        // is logged and ignored. A negative index is not caught by this test.
        if (ChestItemList.Count - 1 < index)
        {
            GameLog.LogError(GameLog.GameLogType.Battle, "[Error]ChestArea::RefreshChestItem ChestItemList count is less than index  ChestItemList.Count = " + ChestItemList.Count + " index = " + index);
            return;
        }
        BattleChestData data = Singleton<LobbyManager>.Instance.BattleChestDataList[index];
        ChestItemList[index].SetInfo(data);
    }

    /// <summary>
    /// Also reached through the InitPlayNewBattleChest message with the slot index it carries.
    /// </summary>
    public void InitPlayChest(int index)
    {
        ChestItemList[index].InitNewCheckMove();
    }

    /// <summary>
    /// Called without an argument, it plays the first slot.
    /// </summary>
    public void PlayChest(int index = 0)
    {
        ChestItemList[index].Play();
    }
}
