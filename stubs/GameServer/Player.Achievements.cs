// Stand-in for the game server: one player's achievements and daily quests (progress from the
// player's state, the rewards taken).
using System.Collections.Generic;
using DortaZo;

namespace GameServer
{
    public partial class Player
    {
        /// <summary>
        /// The achievements whose reward the player has taken.
        /// </summary>
        public readonly HashSet<int> ClaimedAchievements = new HashSet<int>();

        /// <summary>
        /// An achievement's progress: the count of its Demands (AchievementType) in the player's state
        /// (cards collected, arena; other kinds count nothing here); Completed once it reaches Counts,
        /// Received once claimed.
        /// </summary>
        public QuestInfos Achievement(TD_AchievementsData row)
        {
            int value = 0;
            switch ((AchievementType)row.Demands)
            {
                case AchievementType.collectCard:
                    value = Cards.Count;
                    break;
                case AchievementType.arenaLevel:
                    value = Arena;
                    break;
            }
            QuestState state = ClaimedAchievements.Contains(row.ID) ? QuestState.Received : value >= row.Counts ? QuestState.Completed : QuestState.NotCompleted;
            return new QuestInfos { id = row.ID, value = value, state = state };
        }

        /// <summary>
        /// The achievements the board lists: all but the claimed ones its row hides after the claim
        /// (ShowAfterRedeem 0).
        /// </summary>
        public List<QuestInfos> Achievements()
        {
            List<QuestInfos> list = new List<QuestInfos>();
            foreach (TD_AchievementsData row in Tables.Instance.TD_AchievementsDataList)
            {
                if (row.ShowAfterRedeem != 0 || !ClaimedAchievements.Contains(row.ID))
                {
                    list.Add(Achievement(row));
                }
            }
            return list;
        }

        /// <summary>
        /// The daily quests a player holds, and the changes a day allows.
        /// </summary>
        public const int QuestCount = 3;
        public const int QuestRefreshes = 1;

        /// <summary>
        /// A held quest: its task row, when it was dealt (its progress counts the battles since) and
        /// whether its reward was taken.
        /// </summary>
        public class Quest
        {
            public int Id;
            public int Since;
            public bool Received;
        }

        public readonly List<Quest> Quests = new List<Quest>();
        public int QuestRefreshNum;
        private int _questDay = -1;

        /// <summary>
        /// Today's quests; on a new day, the task table's first QuestCount rows, dealt now, and
        /// QuestRefreshes changes.
        /// </summary>
        public List<QuestInfos> DayQuests()
        {
            if (_questDay != Now / 86400)
            {
                _questDay = Now / 86400;
                Quests.Clear();
                foreach (TD_TaskData row in Tables.Instance.TD_TaskDataList.GetRange(0, QuestCount))
                {
                    Quests.Add(new Quest { Id = row.ID, Since = Now });
                }
                QuestRefreshNum = QuestRefreshes;
            }
            return Quests.ConvertAll(QuestInfo);
        }

        /// <summary>
        /// A quest's progress: by its Demands (QuestType), the battles or the crowns won in the records
        /// since it was dealt (other kinds count nothing here); Completed once it reaches Counts,
        /// Received once claimed.
        /// </summary>
        public QuestInfos QuestInfo(Quest quest)
        {
            TD_TaskData row = Tables.Instance.TD_TaskDataList.Find(r => r.ID == quest.Id);
            int value = 0;
            foreach (RecordTitleData record in Records.FindAll(r => r.stamp >= quest.Since))
            {
                switch ((QuestType)row.Demands)
                {
                    case QuestType.battlePVP:
                        value++;
                        break;
                    case QuestType.GetCrown:
                        value += record.fighters.Find(f => f.userid == PId).winstar;
                        break;
                }
            }
            QuestState state = quest.Received ? QuestState.Received : value >= row.Counts ? QuestState.Completed : QuestState.NotCompleted;
            return new QuestInfos { id = row.ID, value = value, state = state };
        }

        /// <summary>
        /// Changes the quest at an index for the next task row not held, dealt now; one change fewer.
        /// </summary>
        public void ChangeQuest(int index)
        {
            List<TD_TaskData> rows = Tables.Instance.TD_TaskDataList;
            int next = rows.FindIndex(r => r.ID == Quests[index].Id);
            do
            {
                next = (next + 1) % rows.Count;
            }
            while (Quests.Exists(q => q.Id == rows[next].ID));
            Quests[index] = new Quest { Id = rows[next].ID, Since = Now };
            QuestRefreshNum--;
        }

        /// <summary>
        /// Grants a table's rewards ("type:id:count;...", CHANGETYPE): a chest (21) is opened by its
        /// drop, the rest given as they are. Returns the change items the replies carry.
        /// </summary>
        public List<ChangeItem> GiveRewards(string rewards)
        {
            List<ChangeItem> items = new List<ChangeItem>();
            foreach (ChangeItem item in ActivityHandlers.Rewards(rewards))
            {
                if (item.type == CHANGETYPE.CHEST)
                {
                    items.AddRange(Drops.Roll(this, item.id));
                }
                else
                {
                    items.Add(Drops.Give(this, item));
                }
            }
            return items;
        }
    }
}
