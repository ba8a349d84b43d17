// Stand-in for the game server: the achievement and daily quest requests, computed from the player's
// state; rewards are granted through Drops.
using DortaZo;

namespace GameServer
{
    public static class AchievementHandlers
    {
        public static void Register(Server server)
        {
            server.On<C2SAchievementList>(MsgCmdDef.HTTP_ACHIEVEMENT_OPEN, (p, req) =>
            {
                S2CAchievementList reply = new S2CAchievementList();
                reply.achInfos.AddRange(p.Achievements());
                return reply;
            });
            // Only a completed achievement gives its rewards.
            server.On<C2SAchGetReward>(MsgCmdDef.HTTP_ACHIEVEMENT_GET, (p, req) =>
            {
                TD_AchievementsData row = Tables.Instance.TD_AchievementsDataList.Find(r => r.ID == req.achId);
                if (null == row || p.Achievement(row).state != QuestState.Completed)
                {
                    return ErrorCode.ITEM_FAIL;
                }
                p.ClaimedAchievements.Add(row.ID);
                S2CAchGetReward reply = new S2CAchGetReward { achId = row.ID, showAfterRedeem = row.ShowAfterRedeem };
                reply.achRewards.AddRange(p.GiveRewards(row.Rewards));
                return reply;
            });
            server.On<C2SQuestList>(MsgCmdDef.HTTP_REQUEST_LIST, (p, req) =>
            {
                S2CQuestList reply = new S2CQuestList();
                reply.questInfos.AddRange(p.DayQuests());
                reply.refreshNum = p.QuestRefreshNum;
                return reply;
            });
            server.On<C2SRefreshQuest>(MsgCmdDef.HTTP_REQUEST_REFRESH, (p, req) =>
            {
                p.DayQuests();
                if (p.QuestRefreshNum <= 0)
                {
                    return ErrorCode.REFRESH_QUEST;
                }
                if (req.index < 0 || req.index >= p.Quests.Count)
                {
                    return ErrorCode.ITEM_FAIL;
                }
                p.ChangeQuest(req.index);
                S2CRefreshQuest reply = new S2CRefreshQuest { refreshNum = p.QuestRefreshNum };
                reply.questInfos.AddRange(p.DayQuests());
                return reply;
            });
            // Only a finished quest whose reward is not taken gives it; a chest reward is opened.
            server.On<C2SQuestReward>(MsgCmdDef.HTTP_REQUEST_REWARDITEM, (p, req) =>
            {
                p.DayQuests();
                if (req.index < 0 || req.index >= p.Quests.Count || p.QuestInfo(p.Quests[req.index]).state != QuestState.Completed)
                {
                    return ErrorCode.ITEM_FAIL;
                }
                Player.Quest quest = p.Quests[req.index];
                quest.Received = true;
                string rewards = Tables.Instance.TD_TaskDataList.Find(r => r.ID == quest.Id).Rewards;
                string[] reward = rewards.Split(':');
                S2CQuestReward reply = new S2CQuestReward { chestId = int.Parse(reward[0]) == (int)CHANGETYPE.CHEST ? int.Parse(reward[1]) : 0 };
                reply.itemList.AddRange(p.GiveRewards(rewards));
                reply.questInfos.AddRange(p.DayQuests());
                return reply;
            });
        }
    }
}
