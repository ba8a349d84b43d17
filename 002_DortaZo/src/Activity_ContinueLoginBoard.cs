/*
 * Shows the seven-login activity as a list of day rows. Open adds the component once and
 * subscribes Refresh to ActivityChange; OnDestroy removes that subscription. SetInfo fills the
 * header from the tab entry and draws the rows from the manager's stored S2CSevenLogin data. Later
 * broadcasts for the same ID redraw the board. Each row shows its reward items and a receive
 * button that is enabled only in the FININSH state; a click opens the reward selector and sends
 * the claim. The list is shifted so that the first claimable row comes into view.
 */
#region

using System.Collections.Generic;
using DortaZo;
using Summoner;
using UnityEngine;

#endregion

public class Activity_ContinueLoginBoard : MonoBehaviour
{
    private GameObject _closeBtn;
    private GameObject _mask;
    private UILabel _dateLabel;
    private UILabel _continueDayLabel;
    private UISprite _titleSprite;
    private UIItemCollection_GameObject _itemList;
    private UIScrollView _itemListView;
    /// <summary>
    /// The scroll view's local y, read in InitObject; RefreshItemList offsets from it.
    /// </summary>
    private float _startViewY;
    /// <summary>
    /// The data drawn most recently; the claim handler reads the activity ID from it.
    /// </summary>
    private S2CSevenLogin _activityData;
    private ActivityTotal _activityBtnData;

    private static Activity_ContinueLoginBoard _continueLoginBoard;
    private static UIItemCollection_GameObject.UIListSetInfo re;

    public static void Open(ActivityTotal activityBtnData)
    {
        if (activityBtnData == null)
        {
            return;
        }

        if (null == _continueLoginBoard)
        {
            _continueLoginBoard =
                UIMgr.Open(UIBoardType.Activity_ContinueLoginBoard).gameObject.AddComponent<Activity_ContinueLoginBoard>();
            // Subscribed only when the component is created and removed in OnDestroy, so each
            // board instance holds one subscription.
            Messenger<int, object>.AddListener(GameTools.ToName(MsgName.ActivityChange), _continueLoginBoard.Refresh);
        }

        _continueLoginBoard.SetInfo(activityBtnData);
    }

    public static void Close()
    {
        if (null != _continueLoginBoard)
        {
            _continueLoginBoard.CloseEvent();
        }
    }

    private void CloseEvent(GameObject go = null)
    {
        UIMgr.Close(UIBoardType.Activity_ContinueLoginBoard);
    }

    private void OnDestroy()
    {
        Debug.Log("Activity_ContinueLoginBoard OnDestroy() ~~~");
        Messenger<int, object>.RemoveListener(GameTools.ToName(MsgName.ActivityChange), Refresh);
        Debug.Log("Activity_ContinueLoginBoard OnDestroy() ~~~");
    }

    private void InitObject()
    {
        _dateLabel = GameTools.FindChildComponent<UILabel>(transform, "Root/DateLabel");
        _continueDayLabel = GameTools.FindChildComponent<UILabel>(transform, "Root/ContinueDayLabel");
        _titleSprite = GameTools.FindChildComponent<UISprite>(transform, "Root/TitleSprite");
        _itemList = GameTools.FindChildComponent<UIItemCollection_GameObject>(transform, "Root/ItemsView");
        _itemListView = GameTools.FindChildComponent<UIScrollView>(transform, "Root/ItemsView");
        _startViewY = _itemListView.transform.localPosition.y;
        _closeBtn = transform.FindChild("Root/CloseBtn").gameObject;
        _mask = transform.FindChild("Mask").gameObject;
    }

    private void SetInfo(ActivityTotal activityBtnData)
    {
        InitObject();
        _activityBtnData = activityBtnData;
        _dateLabel.text = !_activityBtnData.dateDisplay ? string.Empty : GameTools.GetStartAndEndDateStr(_activityBtnData.startDate, _activityBtnData.endDate);
        GameTools.SetAtlasAndSpriteName(_titleSprite, _activityBtnData.icon);

        // The first draw uses whatever data is already stored. If none is stored, Refresh returns
        // early and a later ActivityChange fills the list.
        Refresh(SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetActivity<S2CSevenLogin>(_activityBtnData
            .id));

        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
        UIEventListener.Get(_mask).onClick = CloseEvent;
    }

    private void Refresh(int activityID, object activityData)
    {
        // Ignores broadcasts before SetInfo has run, broadcasts for other IDs, and null data or
        // data of another type.
        if (null == _activityBtnData || _activityBtnData.id != activityID
            || null == activityData || !activityData.GetType().Equals(typeof(S2CSevenLogin))) return;

        Refresh(activityData as S2CSevenLogin);
    }

    private void Refresh(S2CSevenLogin activityData)
    {
        if (null == activityData)
        {
            return;
        }

        _activityData = activityData;
        _continueDayLabel.text = string.Format(GameTools.ToLanguage("Activity_ContinueLogin_DayText"),
            _activityData.dayNumber);

        RefreshItemList(_activityData.items);
    }

    private void RefreshItemList(List<SevenLoginItem> itemList)
    {
        // Stays 0 when no row is FININSH, which leaves the view at its start position.
        var openIndex = 0;
        int i = 0, iMax = itemList.Count;

        for (; i < iMax; i++)
        {
            if (itemList[i].state == ActivityState.FININSH)
            {
                openIndex = i;
                break;
            }
        }

        var newPos = _itemListView.transform.localPosition;
        // For example, with a start y of 100, a cell height of 120 and the first claimable row at
        // index 2, y becomes 340, moving the view by two cells.
        newPos.y = _startViewY + openIndex * _itemList.cellHeight;
        _itemListView.transform.localPosition = newPos;

        _itemList.SetItemInfo(itemList, (slot, data, index) =>
        {
            SetItemInfo(slot.transform, data as SevenLoginItem);
        }, true);
    }

    private void SetItemInfo(Transform slotTran, SevenLoginItem itemData)
    {
        GameTools.FindChildComponent<UILabel>(slotTran, "Root/ItemTatleLabel").text =
            GameTools.ToLanguage(itemData.desc);
        var btn = GameTools.FindChildComponent<GrayButton>(slotTran, "Root/ReceiveBtn");
        UIEventListener.Get(btn.gameObject).onClick = delegate
        {
            // The state is checked at click time; clicks on rows not in FININSH are ignored.
            if (itemData.state != ActivityState.FININSH)
            {
                return;
            }

            Singleton<SelectRewardMgr>.Instance.Open(itemData.rewards, cardPackList =>
            {
                // Sends the row's sub-ID together with the activity ID of the data drawn most
                // recently.
                HttpProtocol.Send_C2SActivityReward(_activityData.activityId, itemData.activityIdSub, cardPackList);
            });
        };

        btn.Name = LocalizationManager.GetActivityStateReceiveBtnName(itemData.state);
        // The button shows a state-dependent localized name and is enabled only for FININSH.
        btn.Value = itemData.state == ActivityState.FININSH;

        // ALREADY_OBTAIN shows the got label and hides the button; every other state shows the
        // button instead.
        slotTran.FindChild("Root/GetLabel").gameObject
            .SetActive(itemData.state == ActivityState.ALREADY_OBTAIN);
        btn.gameObject.SetActive(!(itemData.state == ActivityState.ALREADY_OBTAIN));

        SetSlotItemList(GameTools.FindChildComponent<UIItemCollection_GameObject>(slotTran, "Root/ItemList"),
            itemData.rewards);
    }

    private void SetSlotItemList(UIItemCollection_GameObject itemCollection, string rewards)
    {
        // A null collection or empty reward string leaves the slot's item list untouched.
        if (null == itemCollection || string.IsNullOrEmpty(rewards))
        {
            return;
        }

        // The reward string is parsed into ObjectData entries. Each slot shows one entry and gets
        // a card-click handler for it.
        var itemList = Formatfactory.GetDatas(rewards);
        itemCollection.SetItemInfo(itemList, (slot, data, index) =>
        {
            var itemSlot = slot.GetComponent<SlotBase>();
            var itemObjData = data as ObjectData;
            itemSlot.SetInfo(itemObjData);
            GameTools.OnClickCardEvent(slot, itemObjData);
        }, true);
    }
}
