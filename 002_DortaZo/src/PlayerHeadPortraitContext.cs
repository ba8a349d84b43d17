/*
 * Builds and manages the player's head-portrait list and reports choices to the server.
 * AddDataList fills the collection from owned portraits plus locked table entries, sorts it and
 * preselects the current portrait. OnSelectCondition vets each selection. OnClose, reached from
 * both close buttons, flips remaining New entries to Unlock, sends their IDs and the selected ID,
 * and clears the new-portrait flag.
 */
using System.Collections.Generic;

using UnityEngine;
using EZData;

using DortaZo;
using CUIFrame;
using Summoner;

public class PlayerHeadPortraitContext : Context
{
    private Collection<HeadPortraitItemContext> _privateHeadPortraitList = new Collection<HeadPortraitItemContext>();
    /// <summary>
    /// Collects IDs of portraits whose New mark is cleared, for the close request.
    /// </summary>
    private List<int> _ids = new List<int>();
    public Collection<HeadPortraitItemContext> HeadPortraitList
    {
        get
        {
            return _privateHeadPortraitList;
        }
    }

    private readonly Property<bool> _privateIsHaveNewPortraitProperty = new Property<bool>();
    public Property<bool> IsHaveNewPortraitProperty
    {
        get
        {
            return _privateIsHaveNewPortraitProperty;
        }
    }

    public bool IsHaveNewPortrait
    {
        get
        {
            return IsHaveNewPortraitProperty.GetValue();
        }
        set
        {
            IsHaveNewPortraitProperty.SetValue(value);
        }
    }

    public PlayerHeadPortraitContext()
    {
        // Every selection on the list is passed through OnSelectCondition, which is hooked once
        // for this context's lifetime.
        HeadPortraitList.OnSelectCondition += OnSelectCondition;
    }

    public void Open()
    {
        UIMgr.Open(UIBoardType.PlayerHeadPortraitBoard);
    }

    public void AddDataList(List<PlayerIconInfo> list)
    {
        // Clearing first means a repeated call rebuilds the list rather than appending to it.
        HeadPortraitList.Clear();

        List<int> hadlist = new List<int>();
        for (int i = 0, length = list.Count; i < length; i++ )
        {
            var item = list[i];
            hadlist.Add(item.id);

            // Owned portraits are always built as unlocked, so their state is New or Unlock, never
            // Locked.
            var hpItemContext = HeadPortraitItemContext.GetData(item.id, item.isNew, true);
            HeadPortraitList.Add(hpItemContext);
        }

        var tdHPList = TD_HeadPortraitDataManage.Instance.List;
        for (int i = 0, length = tdHPList.Count; i < length; i++)
        {
            // Only table entries the player does not own and whose IconType is 0 are added, as
            // Locked; unowned entries of other icon types are not listed.
            if (!hadlist.Contains(tdHPList[i].Id) && tdHPList[i].IconType == 0)
            {
                HeadPortraitList.Add(HeadPortraitItemContext.GetData(tdHPList[i].Id, false, false));
            }
        }

        // Orders by the numeric value of State, then by ID within the same state; two Unlock
        // entries 5 and 3 come out as 3, 5.
        HeadPortraitList.Sort((o1, o2) =>
            {
                if (o1.State == o2.State)
                {
                    return o1.ID.CompareTo(o2.ID);
                }

                return o1.State.CompareTo(o2.State);
            });

        // If no entry matches the stored portrait ID, no selection is set here.
        var id = GameMgr.Instance.QueryInt(DataType.HeadPortrait_I);
        for (int i = 0, length = HeadPortraitList.Count; i < length; ++i)
        {
            var portraitItem = HeadPortraitList.GetItem(i);

            if (portraitItem.ID == id)
            {
                HeadPortraitList.SelectedIndex = i;
                HeadPortraitList.SelectedItem = portraitItem;
                break;
            }
        }
    }

    private bool OnSelectCondition(int position, Context insertedItem)
    {
        // A New entry is switched to Unlock and accepted, a Locked one shows a tip and is refused,
        // and an Unlock one is accepted as is.
        var item = (insertedItem as HeadPortraitItemContext);
        switch (item.State)
        {
            case HeadPortraitState.Unlock:
                break;
            case HeadPortraitState.Locked:
                MessageTips.Show(LocalizationManager.HeadPortrait_Locked);
                break;
            case HeadPortraitState.New:
                _ids.Add(item.ID);
                item.State = HeadPortraitState.Unlock;
                break;
        }

        return item.State == HeadPortraitState.Unlock || item.State == HeadPortraitState.New;
    }

    void OnClose()
    {
        _ids.Clear();

        // Any entries still New at close are switched to Unlock and their IDs gathered; the
        // request goes out only when at least one was found.
        for (int i = 0, length = HeadPortraitList.Count; i < length; ++i)
        {
            var item = HeadPortraitList.GetItem(i);
            if (item.State == HeadPortraitState.New)
            {
                item.State = HeadPortraitState.Unlock;
                _ids.Add(item.ID);
            }
        }

        if (_ids.Count > 0)
        {
            HttpProtocol.Send_C2SPlayerHeadPortraitListClose(_ids);
        }

        // Sends the selection, if there is one, every time the board closes.
        if (HeadPortraitList.SelectedItem != null)
        {
            HttpProtocol.Send_C2SPlayerHeadPortraitSelect(HeadPortraitList.SelectedItem.ID);
        }

        IsHaveNewPortrait = false;
    }

    public void OnClickClose()
    {
        OnClose();
        UIMgr.Close(UIBoardType.PlayerHeadPortraitBoard);
    }

    public void OnClickReturnBtn()
    {
        OnClose();
        UIMgr.Close(UIBoardType.PlayerHeadPortraitBoard);
    }

    public void OnClickRenameBtn()
    {
        ChangeNameBoard.Show();
    }
}
