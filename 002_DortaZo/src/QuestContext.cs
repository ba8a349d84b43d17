/*
 * Data-binding contexts for the daily quest board, built on EZData's Context, Property and
 * Collection so that bound UI refreshes when values change. QuestContext keeps a list of QuestItem
 * rows that only grows. SetQusetList rewrites the rows by position from the server list and hides
 * the rows left over. After that it updates the empty-list label, broadcasts a red-point event and
 * queues notices for newly changed quests. The RefreshCount setter updates its label and every
 * row's change button. QuestItem rows send refresh and reward requests by their row index and open
 * the chest board for chest rewards.
 */
using System.Collections.Generic;
using EZData;
using DortaZo;
using UnityEngine;

/// <summary>
/// One bindable quest row. Each visible value lives in a Property, and the plain properties only
/// wrap GetValue and SetValue.
/// </summary>
public class QuestItem : Context
{
    private readonly Property<bool> _privateIsShowProperty = new Property<bool>();
    public Property<bool> IsShowProperty
    {
        get
        {
            return _privateIsShowProperty;
        }
    }

    public bool IsShow
    {
        get
        {
            return IsShowProperty.GetValue();
        }
        set
        {
            IsShowProperty.SetValue(value);
        }
    }

    private readonly Property<string> _privateIconProperty = new Property<string>();
    public Property<string> IconProperty
    {
        get
        {
            return _privateIconProperty;
        }
    }

    public string Icon
    {
        get
        {
            return IconProperty.GetValue();
        }
        set
        {
            IconProperty.SetValue(value);
        }
    }

    private readonly Property<string> _privateDescProperty = new Property<string>();
    public Property<string> DescProperty
    {
        get
        {
            return _privateDescProperty;
        }
    }

    public string Desc
    {
        get
        {
            return DescProperty.GetValue();
        }
        set
        {
            DescProperty.SetValue(value);
        }
    }

    private readonly Property<Texture2D> _privateQualityProperty = new Property<Texture2D>();
    public Property<Texture2D> QualityProperty
    {
        get
        {
            return _privateQualityProperty;
        }
    }

    public Texture2D Quality
    {
        get
        {
            return QualityProperty.GetValue();
        }
        set
        {
            QualityProperty.SetValue(value);
        }
    }

    private readonly Property<string> _privateQualitySpriteProperty = new Property<string>();
    public Property<string> QualitySpriteProperty
    {
        get
        {
            return _privateQualitySpriteProperty;
        }
    }

    public string QualitySprite
    {
        get
        {
            return QualitySpriteProperty.GetValue();
        }
        set
        {
            QualitySpriteProperty.SetValue(value);
        }
    }

    private readonly Property<int> _privateCountProperty = new Property<int>();
    public Property<int> CountProperty
    {
        get
        {
            return _privateCountProperty;
        }
    }

    public int Count
    {
        get
        {
            return CountProperty.GetValue();
        }
        set
        {
            CountProperty.SetValue(value);
        }
    }

    private readonly Property<int> _privateMaxNumberProperty = new Property<int>();
    public Property<int> MaxNumberProperty
    {
        get
        {
            return _privateMaxNumberProperty;
        }
    }

    public int MaxNumber
    {
        get
        {
            return MaxNumberProperty.GetValue();
        }
        set
        {
            MaxNumberProperty.SetValue(value);
        }
    }

    private readonly Property<int> _privateNumberProperty = new Property<int>();
    public Property<int> NumberProperty
    {
        get
        {
            return _privateNumberProperty;
        }
    }

    public int Number
    {
        get
        {
            return NumberProperty.GetValue();
        }
        set
        {
            NumberProperty.SetValue(value);
        }
    }

    private readonly Property<string> _privateQuestTypeProperty = new Property<string>();
    public Property<string> QuestTypeProperty
    {
        get
        {
            return _privateQuestTypeProperty;
        }
    }

    public string QuestType
    {
        get
        {
            return QuestTypeProperty.GetValue();
        }
        set
        {
            QuestTypeProperty.SetValue(value);
        }
    }

    /// <summary>
    /// The state is stored as an int and cast to and from QuestState in the wrapper below.
    /// </summary>
    private readonly Property<int> _privateQuestStateProperty = new Property<int>();
    public Property<int> QuestStateProperty
    {
        get
        {
            return _privateQuestStateProperty;
        }
    }

    public QuestState QuestState
    {
        get
        {
            return (QuestState)QuestStateProperty.GetValue();
        }
        set
        {
            QuestStateProperty.SetValue((int)value);
        }
    }

    /// <summary>
    /// Starts false. RefreshItemChangeBtnInfo turns it on only for rows that exist when
    /// RefreshCount is set.
    /// </summary>
    private readonly Property<bool> _privateShowChangeBtnProperty = new Property<bool>(false);
    public Property<bool> ShowChangeBtnProperty
    {
        get
        {
            return _privateShowChangeBtnProperty;
        }
    }

    public bool ShowChangeBtn
    {
        get
        {
            return ShowChangeBtnProperty.GetValue();
        }
        set
        {
            ShowChangeBtnProperty.SetValue(value);
        }
    }

    /// <summary>
    /// Taken from the server's change flag in Refresh and cleared once the notice has been queued.
    /// </summary>
    public bool IsNewChange { get; set; }
    /// <summary>
    /// Row position in the list, sent as the quest index in refresh and reward requests.
    /// </summary>
    private int _index;
    public QuestItem(int index)
    {
        this._index = index;
    }

    /// <summary>
    /// Does nothing while no refreshes remain. A completed quest asks for confirmation through a
    /// message box before sending, while any other state sends the request at once.
    /// </summary>
    public void OnChange()
    {
        if (GameManager.Instance.QuestContext.RefreshCount > 0)
        {
            if (QuestState == QuestState.Completed)
            {
                System.Action confirmAction = () => 
                {
                    HttpProtocol.Send_C2SRefreshQuest(_index);
                };
                MessageBoard.Push(
                      GameTools.ToLanguage("ResetDayQuest")
                    , string.Empty
                    , string.Empty
                    , string.Empty
                    , confirmAction
                    ,null
                    ,true);
            }
            else
            {
                HttpProtocol.Send_C2SRefreshQuest(_index);
            }
        }
    }

    /// <summary>
    /// A quest at or above its target claims the reward. Otherwise a chest-type reward opens the
    /// chest board for ChestID, and any other case does nothing.
    /// </summary>
    public void OnItem()
    {
        if (Number >= MaxNumber)//数量达到上限则领取
        {
            HttpProtocol.Send_C2SQuestReward(_index);
        }
        else if (Type == CHANGETYPE.CHEST)//宝箱需要打开
        {
            ShoppingChestBoxBoard.Show(ChestID);
        }
    }

    /// <summary>
    /// Set to null when the task table has no entry for the id. Refresh then returns early and
    /// keeps every earlier value.
    /// </summary>
    public TD_TaskData TDData { get; private set; }
    public CHANGETYPE Type { get; private set; }
    public int ChestID { get; private set; }
    public void Refresh(QuestInfos questInfo)
    {
        TDData = TD_TaskDataManage.Instance.GetTD_TaskData(questInfo.id);
        if (TDData == null) return;
        Icon = TDData.Icon;
        Desc = string.Format(GameTools.ToLanguage(TDData.Desc), TDData.Counts);
        QualitySprite = TDData.Rarity;
        // Rewards is split on ':' into type, chest id and count. Example: "2:15:1" gives type 2,
        // chest 15 and count 1. Parts that fail to parse become 0.
        int type = 0, chestID = 0, count = 0;
        if (!string.IsNullOrEmpty(TDData.Rewards))
        {
            string[] rewards = TDData.Rewards.Split(':');
            // With fewer than three parts, Count becomes 0, but Type and ChestID keep their
            // earlier values.
            if (rewards.Length >= 3)
            {
                int.TryParse(rewards[0], out type);
                int.TryParse(rewards[1], out chestID);
                int.TryParse(rewards[2], out count);
                Type = (CHANGETYPE)type;
                ChestID = chestID;
            }
        }
        Count = count;
        MaxNumber = TDData.Counts;
        // Progress is capped at the target. Example: a value of 7 with Counts 5 shows 5.
        Number = questInfo.value <= MaxNumber ? questInfo.value : MaxNumber;
        QuestType = GameTools.ToLanguage(TDData.TaskType);
        QuestState = questInfo.state;
        IsNewChange = questInfo.questChangeState;
    }
}

public class QuestContext : Context
{
    private readonly Collection<QuestItem> _privateQuestItemList = new Collection<QuestItem>();
    public Collection<QuestItem> QuestItemList
    {
        get
        {
            return _privateQuestItemList;
        }
    }

    /// <summary>
    /// Holds the formatted refresh-count text for binding. The int itself is kept separately in
    /// _refreshCount.
    /// </summary>
    private readonly Property<string> _privateRefreshCountProperty = new Property<string>();
    public Property<string> RefreshCountProperty
    {
        get
        {
            return _privateRefreshCountProperty;
        }
    }

    /// <summary>
    /// Public field. Writing it directly bypasses the setter, so the label and change buttons are
    /// not updated.
    /// </summary>
    public int _refreshCount;
    public int RefreshCount
    {
        get
        {
            return _refreshCount;
        }
        // Each assignment reformats the label and sets ShowChangeBtn on every existing row to
        // whether any refreshes remain.
        set
        {
            _refreshCount = value;
            RefreshCountProperty.SetValue(string.Format(GameTools.ToLanguage("QuestChangeNumber"), _refreshCount));
            RefreshItemChangeBtnInfo();
        }
    }

    private readonly Property<bool> _privateShowLabelProperty = new Property<bool>();
    public Property<bool> ShowLabelProperty
    {
        get
        {
            return _privateShowLabelProperty;
        }
    }

    public bool ShowLabel
    {
        get
        {
            return ShowLabelProperty.GetValue();
        }
        set
        {
            ShowLabelProperty.SetValue(value);
        }
    }

    /// <summary>
    /// 刷新物体更换按钮的显示或隐藏
    /// </summary>
    private void RefreshItemChangeBtnInfo()
    {
        // Only rows already in the list are updated. Rows added later keep false until
        // RefreshCount is set again.
        for (int i = 0, count = QuestItemList.Count; i < count; ++i)
        {
            QuestItemList.GetItem(i).ShowChangeBtn = RefreshCount > 0;
        }
    }

    /// <summary>
    /// Opens only when rows exist, that is, after at least one list has been received.
    /// </summary>
    public void TryOpen()
    {
        if (QuestItemList.Count > 0)
        {
            Open();
        }
    }

    public void Open()
    {
        // Resetting to 0 hides every change button until a new count is assigned.
        RefreshCount = 0;
        HttpProtocol.Send_C2SQuestList();
        UIMgr.Open(UIBoardType.QusetBoard);
    }

    /// <summary>
    /// Rows are reused by position and the list never shrinks. Example: with 5 rows and a new list
    /// of 3, rows 0 to 2 are refreshed and shown, and rows 3 and 4 are hidden.
    /// </summary>
    public void SetQusetList(List<QuestInfos> qList)
    {
        for (int i = 0, count = qList.Count; i < count; ++i)
        {
            if (i >= QuestItemList.Count)
            {
                // New rows are given index i, which matches their position, because rows are only
                // ever appended at the end.
                QuestItemList.Add(new QuestItem(i));
            }
            QuestItem questItem = QuestItemList.GetItem(i);
            questItem.Refresh(qList[i]);
            questItem.IsShow = true;
        }
        for (int i = qList.Count; i < QuestItemList.Count; ++i)
        {
            QuestItem questItem = QuestItemList.GetItem(i);
            questItem.IsShow = false;
        }
        // The visible count must be final before the empty label is set, and rows must be
        // refreshed before notices read their IsNewChange flags.
        RefreshShowCount();
        Summoner.Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToString(), FunctionType.Day_Quest);
        TryShowQuestChangeText();
    }

    private void RefreshShowCount()
    {
        int showCount = 0;
        foreach (QuestItem questItem in QuestItemList.Items)
        {
            if (questItem.IsShow)
            {
                showCount++;
            }
        }
        // The label is shown only when no row is visible.
        ShowLabel = showCount <= 0;
    }

    /// <summary>
    /// Queues one lobby top message for each visible row that has changed since the last list.
    /// </summary>
    private void TryShowQuestChangeText()
    {
        for (int i = 0, count = QuestItemList.Count; i < count; ++i)
        {
            QuestItem questItem = QuestItemList.GetItem(i);
            if (questItem.IsShow && questItem.IsNewChange)
            {
                // The notice text is formatted now, but the lambda below reads Number and
                // MaxNumber from the captured row when the queued action runs.
                string Notice = string.Format(GameTools.ToLanguage(questItem.TDData.Notice), questItem.TDData.Counts);
                SingletonMonoBehaviour<GameUIShowManager>.Instance.AddUIShowAction(GameUIShowData.GetData(() =>
                {
                    TopMessageBoard.Push(string.Format("{0}:{1}/{2}", Notice, questItem.Number, questItem.MaxNumber), true, 1.2f, false, @"Main_topicon_002");
                }, GameState.Lobby, ShowPriorityType.TopMessengeShow, 0f, null));
                // Cleared so the same change is not announced again when the next list arrives.
                questItem.IsNewChange = false;
            }
        }
    }

    public void Close()
    {
        UIMgr.Close(UIBoardType.QusetBoard);
    }

    /// <summary>
    /// Counts the visible completed quests, to be used for the red-point badge.
    /// </summary>
    public int GetRedPointCount()
    {
        int completedCount = 0;
        for (int i = 0, count = QuestItemList.Count; i < count; ++i)
        {
            QuestItem quest = QuestItemList.GetItem(i);
            if (quest.IsShow && quest.QuestState == QuestState.Completed)
            {
                completedCount++;
            }
        }
        return completedCount;
    }

    public void ShowInfoBtn(object obj)
    {
        // Anything other than a GameObject is ignored.
        GameObject go = obj as GameObject;
        if (null != go)
        {
            TextTipBoard.Show(go, new Vector2(70, -70), GameTools.ToLanguage("QuestInfoID"));
        }
    }
}
