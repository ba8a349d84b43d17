/*
 * Holds the achievement list that the board reads through ItemList and keeps it sorted by id. Open
 * clears the list, requests a new one and opens the board with an AchievementBoard attached.
 * SetAchievementItems replaces the list and RewardReturn applies a reward reply; both then
 * broadcast the red-point and refresh messages so listeners rebuild.
 */
using System.Collections.Generic;
using Summoner;
using System;
using DortaZo;
using CUIFrame;

public class AchievementManager : SingletonMonoBehaviour<AchievementManager>
{
    private List<QuestInfos> _achievementDataList = new List<QuestInfos>();
    public List<QuestInfos> ItemList { get { return _achievementDataList; } }

    public void Open()
    {
        // The completed count comes from the list as it stood before the clear below, so the sound
        // reflects the previous contents.
        if (GetCompletedAchievement() > 0)
        {
            GameTools.PlaySound("UI_Achievements_Completed", 1.0f, 1.0f);
        }

        _achievementDataList.Clear();
        HttpProtocol.Send_C2SAchievementList();
        // The board component is added to the opened UI object at runtime, and its Open must be
        // called to wire it.
        var open = UIMgr.Open<UIBase>(UIBoardType.AchievementBoard).gameObject.AddComponent<AchievementBoard>();
        open.Open();
    }

    public int GetCompletedAchievement()
    {
        int result = 0;
        for (int i = 0; i < _achievementDataList.Count; i++)
        {
            QuestInfos value = _achievementDataList[i];
            if (value != null && value.state == QuestState.Completed)
            {
                result++;
            }
        }
        return result;
    }

    public void SetAchievementItems(List<QuestInfos> achInfos)
    {
        // Keeps the caller's list object itself, so sorting reorders the caller's list and later
        // changes by the caller show through ItemList.
        _achievementDataList = achInfos;
        SortItemList();
        RefreshPoint();
    }

    private void SortItemList()
    {
        _achievementDataList.Sort((item1, item2) =>
        {
            return item1.id.CompareTo(item2.id);
        });
    }

    public void RewardReturn(S2CAchGetReward res)
    {
        // Entries from achInfos are appended without checking for ids already present; the sort at
        // the end puts them in id order.
        foreach (var item in res.achInfos)
        {
            _achievementDataList.Add(item);
        }
        QuestInfos removeItem = null;
        // Every entry whose id equals achId is marked Received. When showAfterRedeem is 0, the
        // loop stops at the first match and only that entry is removed.
        for (int i = 0; i < _achievementDataList.Count; i++)
        {
            QuestInfos qInfo = _achievementDataList[i];
            if (qInfo.id == res.achId)
            {
                qInfo.state = QuestState.Received;
                if (res.showAfterRedeem == 0) //如果不显示就移除
                {
                    removeItem = qInfo;
                    break;
                }
            }
        }

        if (removeItem != null)
        {
            _achievementDataList.Remove(removeItem);
        }

        // Only GEMS rewards are broadcast one by one, while the whole reward list, gems included,
        // goes to PlayGetEffect.
        for (int i = 0, iMax = res.achRewards.Count; i < iMax; i++)
        {
            var reward = res.achRewards[i];
            if (reward.type == CHANGETYPE.GEMS)
            {
                GameMgr.Instance.BroadcastRewardGEMS(reward.num, TalkingDataRewardGemsType.Achievement);
            }
        }

        SortItemList();
        SingletonMonoBehaviour<GameMgr>.Instance.PlayGetEffect(res.achRewards);
        RefreshPoint();
    }

    private void RefreshPoint()
    {
        Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToString(), FunctionType.Achievement);
        Messenger.Broadcast(MsgName.Achievement_Refresh.ToString());
    }
}
