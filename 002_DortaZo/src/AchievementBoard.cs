/*
 * Shows the achievement list window. Open looks up the child widgets and wires the close button
 * and the background mask to close the board. It then fills the list from the manager's ItemList
 * and subscribes to the refresh message, so the list is rebuilt on every broadcast; OnDestroy
 * removes that subscription. Each row gets an icon, a localized name and description, a progress
 * count and bar, state overlays and a reward grid, all taken from the achievement table row whose
 * id matches the quest id. Clicking a completed row sends the reward request and switches the row
 * to Received locally without waiting for a reply.
 */
using UnityEngine;
using CUIFrame;
using Summoner;
using DortaZo;

public class AchievementBoard : MonoBehaviour
{
    private GameObject _closeBtn;
    private GameObject _mask;
    private UIItemCollection_GameObject _itemList;
    private UIScrollView _itemListView;

    public void Open()
    {
        // InitObject must run first, because the click handlers, RefreshItems and ResetPosition
        // all use the fields it fills.
        InitObject();
        UIEventListener.Get(_closeBtn).onClick = (GameObject go) => { UIMgr.Close(UIBoardType.AchievementBoard); };
        UIEventListener.Get(_mask).onClick = (GameObject go) => { UIMgr.Close(UIBoardType.AchievementBoard); };

        RefreshItems();
        Messenger.AddListener(MsgName.Achievement_Refresh.ToName(), RefreshItems);
        _itemListView.ResetPosition();
    }

    void OnDestroy()
    {
        Debug.Log("AchievementBoard OnDestroy() ~~~");
        // Pairs with the AddListener in Open, so refresh messages stop reaching this board once it
        // is destroyed.
        Messenger.RemoveListener(MsgName.Achievement_Refresh.ToName(), RefreshItems);
        Debug.Log("AchievementBoard OnDestroy() ~~~");
    }

    private void InitObject()
    {
        Transform _window = transform;
        // These paths are relative to the board's root. If a child is missing, the gameObject
        // access throws, so the prefab layout must match these paths.
        _mask = _window.FindChild("Mask").gameObject;
        _closeBtn = _window.FindChild("Root/Background/CloseBtn").gameObject;
        _itemList = _window.FindChildComponent<UIItemCollection_GameObject>("Root/AchievementItemList");
        _itemListView = _window.FindChildComponent<UIScrollView>("Root/AchievementItemList");
    }

    private void RefreshItems()
    {
        // Rebuilds every row from the manager's current list, and the final true lets the
        // collection lay out each slot. An element that is not a QuestInfos arrives as null and is
        // skipped by SetAchievementItemSlotInfo.
        _itemList.SetItemInfo(AchievementManager.Instance.ItemList, (slot, data, index) =>
        {
            SetAchievementItemSlotInfo(slot.transform, data as QuestInfos);
        }, true);
    }

    private void SetAchievementItemSlotInfo(Transform achievementItemSlot, QuestInfos qInfo)
    {
        if (null == achievementItemSlot || qInfo == null)
        {
            return;
        }

        // Slots are reused, so a row with no table entry keeps whatever it showed before.
        TD_AchievementsData data = TD_AchievementsDataManage.Instance.GetTD_AchievementsData(qInfo.id);
        if (data == null)
        {
            return;
        }

        achievementItemSlot.FindChildComponent<UISprite>("IconSprite").spriteName = data.Icon;
        achievementItemSlot.FindChildComponent<UILabel>("NameLabel").text = GameTools.ToLanguage(data.Name);
        achievementItemSlot.FindChildComponent<UILabel>("DescLabel").text = GameTools.ToLanguage(data.Desc);

        int val = qInfo.value;
        int totalVal = data.Counts;
        // The count text is clamped to the target but the slider value is not: a value of 12 with
        // Counts 10 shows "10/10", while the slider is given 1.2.
        string valStr = (val <= totalVal ? val : totalVal) + "/" + totalVal;
        achievementItemSlot.FindChildComponent<UILabel>("State_Received_Invert/SliderBar/CountLabel").text = valStr;
        achievementItemSlot.FindChildComponent<UISlider>("State_Received_Invert/SliderBar").value = (float)val / totalVal;

        RefreshState(achievementItemSlot, qInfo);

        // Only completed rows get an enabled collider, so only they take clicks. The handler still
        // rechecks the state, because it captures qInfo and the state can change after wiring.
        achievementItemSlot.GetComponent<Collider>().enabled = qInfo.state == QuestState.Completed;
        UIEventListener.Get(achievementItemSlot.gameObject).onClick = (go) =>
        {
            if (qInfo.state == QuestState.Completed)
            {
                HttpProtocol.Send_C2SAchGetReward(qInfo.id);
                // The state is set to Received right after sending, so a second click finds
                // Received and does nothing.
                qInfo.state = QuestState.Received;
                RefreshState(achievementItemSlot, qInfo);
            }
        };

        SetRewardItemList(achievementItemSlot, data);
    }

    private void RefreshState(Transform achievementItemSlot, QuestInfos qInfo)
    {
        // The progress and reward section shows for both not-completed and completed rows.
        // Completed also shows its own overlay, and Received shows only State_Received.
        achievementItemSlot.FindChild("State_Received_Invert").gameObject.SetActive(qInfo.state == QuestState.NotCompleted || qInfo.state == QuestState.Completed);
        achievementItemSlot.FindChild("State_Received").gameObject.SetActive(qInfo.state == QuestState.Received);
        achievementItemSlot.FindChild("State_Completed").gameObject.SetActive(qInfo.state == QuestState.Completed);
    }

    private void SetRewardItemList(Transform achievementItemSlot, TD_AchievementsData aData)
    {
        // Formatfactory.GetDatas turns the Rewards field into entries that are read as ObjectData;
        // each entry fills one icon and one count in the row's AwardGrid.
        var list = Formatfactory.GetDatas(aData.Rewards);
        var rewardItemList = achievementItemSlot.FindChildComponent<UIItemCollection_GameObject>("State_Received_Invert/AwardGrid");
        rewardItemList.SetItemInfo(list, (itemSlot, itemData, itemIndex) =>
        {
            Transform trans = itemSlot.transform;

            var data = itemData as ObjectData;
            trans.FindChildComponent<UISprite>("IconSprite").spriteName = data.QueryString(DisplayType.Icon_S);
            trans.FindChildComponent<UILabel>("CountLabel").text = data.QueryString(DisplayType.Count_I);
        }, true);
    }
}
