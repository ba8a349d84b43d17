/*
 * Holds the state behind the reward-choice board. Rewards are split into common items and card
 * packages, and one choice is recorded per package until every package has one. Open fills the
 * lists and opens the board, or answers at once with an empty result when no package is present.
 * PackageItemIndex and OnClickSelectItem report progress to the board through messenger
 * broadcasts. ConfirmEvent turns the recorded choices into CardPackageReward entries for the
 * caller's callback, and then Close resets the state and closes the board.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using DortaZo;
using System;

public class SelectRewardMgr :Singleton<SelectRewardMgr>
{
    /// <summary>
    /// 包裹宝物列表
    /// </summary>
    public List<ObjectData> PackageChangeItemList
    {
        get;
        private set;
    }
    
    private Action<List<CardPackageReward>> _confirmAction;
    /// <summary>
    /// 公共地宝物列表
    /// </summary>
    public List<ObjectData> CommonChangeItemList
    {
        get;
        private set;
    }

    /// <summary>
    /// 选中的宝物Dic
    /// 包裹宝物：选中宝物
    /// </summary>
    private Dictionary<ObjectData, ObjectData> SelectItemMap = new Dictionary<ObjectData, ObjectData>();

    /// <summary>
    /// 包裹剩余可选Index列表
    /// </summary>
    private List<int> _selectItemIndex;

    private int _packageItemIndex = -1;
    /// <summary>
    /// 当前点击的包裹index
    /// </summary>
    public int PackageItemIndex
    {
        get
        {
            return _packageItemIndex;
        }
        set
        {
            _packageItemIndex = value;
            // Every assignment broadcasts, even when the value is unchanged. The payload is null
            // when the index is out of range.
            Summoner.Messenger<List<ObjectData>>.Broadcast(MsgName.SelectRewardBoard_OnClickPackageItemChange.ToName(), GetCurrentPackageItemSelectionItem(value));
        }
    }

    public bool AllSelect
    {
        get
        {
            // Example: three packages with two choices made gives 2 >= 3, which is false.
            return SelectItemMap.Count >= PackageChangeItemList.Count;
        }
    }

    public void Open(string changeItemStrs, Action<List<CardPackageReward>> confirmAction)
    {
        List<ChangeItem> changeItems = Formatfactory.GetChangeItems(changeItemStrs);
        Open(changeItems, confirmAction);
    }

    public void Open(List<ChangeItem> changeItemList, Action<List<CardPackageReward>> confirmAction)
    {
        // The outer loop only detects whether any package is present. On the first package found,
        // the whole list is split and the method returns, so the inner loop runs once.
        foreach (ChangeItem item in changeItemList)
        {
            if (item.type == CHANGETYPE.CARD_PACKAGE)
            {
                _confirmAction = confirmAction;

                List<ObjectData> commonList = new List<ObjectData>();
                List<ObjectData> packageList = new List<ObjectData>();

                // Example: gold, package, package becomes common [gold], packages [p0, p1] and
                // remaining indices [0, 1].
                for (int i = 0, max = changeItemList.Count; i < max; ++i)
                {
                    ChangeItem data = changeItemList[i];
                    if (data.type == CHANGETYPE.CARD_PACKAGE)
                    {
                        packageList.Add(Formatfactory.GetData(data));
                    }
                    else
                    {
                        commonList.Add(Formatfactory.GetData(data));
                    }
                }
                CommonChangeItemList = commonList;
                PackageChangeItemList = packageList;
                _selectItemIndex = new List<int>();

                for (int i = 0, max = packageList.Count; i < max; ++i)
                {
                    _selectItemIndex.Add(i);
                }
                UIMgr.Open(UIBoardType.SelectRewardBoard);
                return;
            }
        }

        // With no package there is nothing to choose, so the callback gets an empty list right
        // away and no board opens. An exception from the callback is logged and rethrown.
        try
        {
            if (confirmAction != null)
            {
                confirmAction(new List<CardPackageReward>());
            }
        }
        catch (Exception e)
        {
            GameLog.LogError(GameLog.GameLogType.SelectRewardBoard, e.ToString());
            throw;
        }
    }

    public void AutoSelectNextPackage()
    {
        if (_selectItemIndex == null || _selectItemIndex.Count <= 0)
        {
            return;
        }
        // Assigned through the setter so that the board receives the next package's choices.
        PackageItemIndex = _selectItemIndex[0];
    }

    /// <summary>
    /// 点击宝物
    /// </summary>
    /// <param name="oData"></param>
    public void OnClickSelectItem(ObjectData oData)
    {
        if (PackageChangeItemList == null || PackageChangeItemList.Count <= 0)
        {
            return;
        }
        if (PackageItemIndex < 0 || PackageItemIndex >= PackageChangeItemList.Count)
        {
            GameLog.LogError(GameLog.GameLogType.SelectRewardBoard, "[Error]SelectRewardMgr::OnClickSelectItem._packageItemIndex is cross list count! index = " + PackageItemIndex);
            return;
        }
        ObjectData selection = PackageChangeItemList[PackageItemIndex];
        SelectItemMap[selection] = oData;

        // Copies the chosen reward's icon, quality and GetCount onto the package entry, so the
        // package slot shows the choice once the board redraws its list.
        selection[DisplayType.Icon_S.ToName()] = oData.QueryString(DisplayType.Icon_S.ToName());
        selection[DisplayType.Quality_I.ToName()] = oData.QueryInt(DisplayType.Quality_I.ToName());
        selection["GetCount"] = oData.QueryInt("GetCount");

        // Dropping the index stops it from being auto-selected again. Clicking the package later
        // still works and only overwrites its map entry.
        if (_selectItemIndex.Contains(_packageItemIndex))
        {
            _selectItemIndex.Remove(_packageItemIndex);
        }
        Summoner.Messenger<ObjectData>.Broadcast(MsgName.SelectRewardBoard_SelectItemChange.ToName(), selection);
    }

    private List<ObjectData> GetCurrentPackageItemSelectionItem(int index)
    {
        if (PackageChangeItemList == null || PackageChangeItemList.Count <= 0)
        {
            return null;
        }
        // index+1 > Count is the same test as index >= Count.
        if (index+1 > PackageChangeItemList.Count||index < 0)
        {
            return null;
        }
        ObjectData selection = PackageChangeItemList[index];
        if (selection == null)
        {
            GameLog.LogError(GameLog.GameLogType.SelectRewardBoard, "[Error]SelectRewardMgr::GetCurrentSelectionItem.PackageChangeItemList have not data index = " + index);
            return null;
        }
        // The choices are read from the package entry's ObjectData_List field.
        List<ObjectData> itemList = selection.QueryList<ObjectData>(DisplayType.ObjectData_List.ToName());

        return itemList;
    }

    /// <summary>
    /// 确认选择
    /// </summary>
    public void ConfirmEvent()
    {
        try
        {
            // With no callback, for example after Close, nothing is sent and the board stays open.
            if (_confirmAction != null)
            {
                List<CardPackageReward> list = new List<CardPackageReward>();
                foreach (var item in SelectItemMap)
                {
                    CardPackageReward reward = new CardPackageReward();
                    // Both ids come from PackageID_I: the key gives the package's id and the value
                    // gives the chosen reward's id.
                    reward.packId = item.Key.QueryInt(DisplayType.PackageID_I.ToName());
                    reward.selectId = item.Value.QueryInt(DisplayType.PackageID_I.ToName());
                    list.Add(reward);
                }
                _confirmAction(list);
                // Close runs only after the callback returns. If the callback throws, the state is
                // kept and the exception is logged and rethrown.
                Close();
            }
        }
        catch (System.Exception e)
        {
            GameLog.LogError(GameLog.GameLogType.SelectRewardBoard, e.ToString());
            throw;
        }
    }

    /// <summary>
    /// 是否可以确认
    /// </summary>
    /// <returns></returns>
    public bool CanClickConfirm()
    {
        return PackageChangeItemList.Count <= SelectItemMap.Count;
    }

    public void Close()
    {
        // Writes the field rather than the property, so no broadcast goes out while closing.
        _packageItemIndex = -1;

        _confirmAction = null;

        CommonChangeItemList= null;

        PackageChangeItemList= null;

        SelectItemMap.Clear();

        UIMgr.Close(UIBoardType.SelectRewardBoard);
    }
}
