/*
 * Draws the daily quest list from QuestContext and redraws it when the quests or the change count
 * change. Change notices only set a dirty flag, and LateUpdate redraws once, so several notices in
 * one frame cost one redraw. Each redraw filters the quest items by IsShow and binds every slot
 * again.
 */
using System.Collections.Generic;
using CUIFrame;
using Summoner;
using UnityEngine;
using DortaZo;

/// <summary>
/// 每日任务：QuestContext.QuestItemList中显示的任务各一行(图标、品质、类型、描述、进度、奖励数量、状态、更换按钮)，
/// 点击行执行QuestItem.OnItem，更换按钮执行QuestItem.OnChange；显示剩余更换次数，没有任务时显示提示。
/// 任务列表(红点事件)或更换次数变化后，在帧末刷新(更换次数先于各行的更换按钮变化)
/// </summary>
public class QusetBoard : UIBase
{
    [SerializeField]
    private GameObject _closeBtn;

    [SerializeField]
    private GameObject _infoBtn;

    [SerializeField]
    private UILabel _refreshCountLabel;

    [SerializeField]
    private GameObject _emptyLabel;

    [SerializeField]
    private UIItemCollection_GameObject _questItemList;

    /// <summary>
    /// Set by change notices and cleared in LateUpdate; it merges one frame's changes into a single
    /// Refresh.
    /// </summary>
    private bool _isDirty;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        QuestContext questContext = GameManager.Instance.QuestContext;
        UIEventListener.Get(_closeBtn).onClick = delegate { questContext.Close(); };
        UIEventListener.Get(_infoBtn).onClick = delegate { questContext.ShowInfoBtn(_infoBtn); };
        // First draw on open; later draws come only through the dirty flag.
        Refresh();
    }

    public override void UpdateEvent(bool isRegister)
    {
        if (isRegister)
        {
            Messenger<FunctionType>.AddListener(MsgName.RedPointEvent.ToString(), RedPointEvent);
            // Must be removed with the same delegate on unregister, or the context keeps calling
            // the closed board.
            GameManager.Instance.QuestContext.RefreshCountProperty.OnChange += SetDirty;
        }
        else
        {
            Messenger<FunctionType>.RemoveListener(MsgName.RedPointEvent.ToString(), RedPointEvent);
            GameManager.Instance.QuestContext.RefreshCountProperty.OnChange -= SetDirty;
        }
    }

    private void RedPointEvent(FunctionType functionType)
    {
        // Red-point messages for other functions are ignored.
        if (functionType == FunctionType.Day_Quest)
        {
            SetDirty();
        }
    }

    private void SetDirty()
    {
        _isDirty = true;
    }

    private void LateUpdate()
    {
        if (_isDirty)
        {
            // Cleared before Refresh, so a change raised during Refresh schedules another redraw
            // in the next frame.
            _isDirty = false;
            Refresh();
        }
    }

    private void Refresh()
    {
        QuestContext questContext = GameManager.Instance.QuestContext;
        // The count text comes from the context already formatted.
        _refreshCountLabel.text = questContext.RefreshCountProperty.GetValue();
        _emptyLabel.SetActive(questContext.ShowLabel);
        // Only items with IsShow set get a slot.
        List<QuestItem> showItems = new List<QuestItem>();
        foreach (QuestItem questItem in questContext.QuestItemList.Items)
        {
            if (questItem.IsShow)
            {
                showItems.Add(questItem);
            }
        }
        _questItemList.SetItemInfo(showItems, (slot, data, index) =>
        {
            SetQuestItemSlotInfo(slot.transform, data as QuestItem);
        }, true);
    }

    private void SetQuestItemSlotInfo(Transform slot, QuestItem questItem)
    {
        slot.FindChildComponent<UISprite>("Icon").spriteName = questItem.Icon;
        slot.FindChildComponent<UISprite>("Quality").spriteName = questItem.QualitySprite;
        slot.FindChildComponent<UILabel>("TypeLabel").text = questItem.QuestType;
        slot.FindChildComponent<UILabel>("DescLabel").text = questItem.Desc;
        // Example: Number 3 and MaxNumber 5 show "3/5".
        slot.FindChildComponent<UILabel>("ProgressLabel").text = questItem.Number + "/" + questItem.MaxNumber;
        slot.FindChildComponent<UILabel>("CountLabel").text = questItem.Count.ToString();
        // Any state other than Completed or Received hides both markers.
        slot.FindChild("State_Completed").gameObject.SetActive(questItem.QuestState == QuestState.Completed);
        slot.FindChild("State_Received").gameObject.SetActive(questItem.QuestState == QuestState.Received);
        GameObject changeBtn = slot.FindChild("ChangeBtn").gameObject;
        changeBtn.SetActive(questItem.ShowChangeBtn);
        // Handlers are replaced on every redraw and capture this item, so a reused slot acts on
        // the quest it now shows.
        UIEventListener.Get(slot.gameObject).onClick = delegate { questItem.OnItem(); };
        UIEventListener.Get(changeBtn).onClick = delegate { questItem.OnChange(); };
    }
}
