/*
 * Shows the first-recharge gift activity and lets the player claim it or go recharge. The static
 * Open creates the board through UIMgr only while the static field is null, adds this component
 * and registers Refresh for ActivityChange broadcasts. Every Open then calls SetInfo. SetInfo
 * binds the child widgets and pulls the current S2CFirstRechargeGift from
 * ActivityMainBoardManager. Refresh sets the button label, enabled state, title and reward slots
 * from canReceive. The button's click reads the cached data at click time, and OnDestroy removes
 * the listener.
 */
using UnityEngine;
using System.Collections.Generic;
using DortaZo;

/// <summary>
/// 豪华新手礼包
/// </summary>
public class Activity_FirstRechargeGiftBoard : MonoBehaviour
{
    private GameObject _closeBtn;
    private GameObject _mask;
    private UILabel _dateLabel;
    private UISprite _titleSprite;
    private UIItemCollection_GameObject _itemList;
    private GrayButton _buyOrReceiveBtn;
    private S2CFirstRechargeGift _activityData;
    private ActivityTotal _activityBtnData;

    /// <summary>
    /// Shared by the static Open and Close; while it is non-null, Open reuses the board instead of
    /// opening it and adding the listener again.
    /// </summary>
    private static Activity_FirstRechargeGiftBoard _firstRechargeGiftBoard;

    /// <summary>
    /// Open use SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetFistRechargeData()
    /// </summary>
    public static void Open()
    {
        // The descriptor comes from ActivityMainBoardManager; if it is null, the other overload
        // returns without opening anything.
        Open(SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetFistRechargeData());
    }

    public static void Open(ActivityTotal activityBtnData)
    {
        if (activityBtnData == null)
        {
            return;
        }

        if (null == _firstRechargeGiftBoard)
        {
            _firstRechargeGiftBoard = UIMgr.Open(UIBoardType.Activity_FirstRechargeGiftBoard).gameObject.AddComponent<Activity_FirstRechargeGiftBoard>();
            // Added only when the board is first created, so there is one registration per
            // instance; OnDestroy removes the same Refresh(int, object) method group.
            Summoner.Messenger<int, object>.AddListener(GameTools.ToName(MsgName.ActivityChange), _firstRechargeGiftBoard.Refresh);
        }

        // Runs on every Open, so reopening rebinds the widgets and reloads the data for the given
        // descriptor.
        _firstRechargeGiftBoard.SetInfo(activityBtnData);
    }

    public static void Close()
    {
        if (null == _firstRechargeGiftBoard)
        {
            return;
        }
        _firstRechargeGiftBoard.CloseEvent(null);
    }

    void CloseEvent(GameObject go = null)
    {
        UIMgr.Close(UIBoardType.Activity_FirstRechargeGiftBoard);
    }

    void OnDestroy()
    {
        Debug.Log("Activity_FirstRechargeGiftBoard OnDestroy() ~~~");
        Summoner.Messenger<int, object>.RemoveListener(GameTools.ToName(MsgName.ActivityChange), Refresh);
        Debug.Log("Activity_FirstRechargeGiftBoard OnDestroy() ~~~");
    }

    /// <summary>
    /// The prefab must contain these child paths; FindChild returns null for a missing path, and
    /// the .gameObject access on the close button and mask would then throw.
    /// </summary>
    void InitObject()
    {
        Transform tran = transform;
        _dateLabel = GameTools.FindChildComponent<UILabel>(tran, "Root/DateLabel");
        _titleSprite = GameTools.FindChildComponent<UISprite>(tran, "Root/TitleSprite");
        _itemList = GameTools.FindChildComponent<UIItemCollection_GameObject>(tran, "Root/ItemCollection");
        _buyOrReceiveBtn = GameTools.FindChildComponent<GrayButton>(tran, "Root/BuyOrReceiveBtn");
        _closeBtn = tran.FindChild("Root/CloseBtn").gameObject;
        _mask = tran.FindChild("Mask").gameObject;
    }

    void SetInfo(ActivityTotal activityBtnData)
    {
        InitObject();

        // Stored before Refresh because Refresh reads its icon and the broadcast filter compares
        // its id.
        _activityBtnData = activityBtnData;

        ActivityMainBoardManager.SetStartAndEdnDate(_dateLabel, _activityBtnData);

        // If GetActivity yields null, Refresh returns at once and the widgets keep their prefab
        // state.
        Refresh(SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetActivity<S2CFirstRechargeGift>(_activityBtnData.id));

        // Assigning onClick rather than adding to it replaces the earlier handler, so repeated
        // SetInfo calls do not stack close handlers.
        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
        UIEventListener.Get(_mask).onClick = CloseEvent;
    }

    void Refresh(int activityID, object activityData)
    {
        // Drops broadcasts that arrive before SetInfo, that carry another activity id, or that
        // have a null payload. It also drops any payload whose exact runtime type is not
        // S2CFirstRechargeGift; the equality check rejects subclasses too.
        if (_activityBtnData == null || (_activityBtnData.id != activityID || activityData == null || !activityData.GetType().Equals(typeof(S2CFirstRechargeGift))))
        {
            return;
        }

        Refresh(activityData as S2CFirstRechargeGift);
    }

    void Refresh(S2CFirstRechargeGift activityData)
    {
        if (activityData == null)
        {
            return;
        }

        // Cached so the button handler sees the newest state when it is clicked, not the state at
        // the time it was bound.
        _activityData = activityData;

        _buyOrReceiveBtn.Name = GetBtnName(activityData);
        // Value is false only for ALREADY_OBTAIN; UNFININSH, FININSH and any other state leave the
        // button on.
        bool isOpen = !(activityData.canReceive == ActivityState.ALREADY_OBTAIN);
        _buyOrReceiveBtn.Value = isOpen;

        GameTools.SetAtlasAndSpriteName(_titleSprite, _activityBtnData.icon);
        SetBtnEvent();
        RefreshItemList(_activityData);
    }

    void RefreshItemList(S2CFirstRechargeGift activityData)
    {
        List<ChangeItem> _itemListData = activityData.items;

        _itemList.SetItemInfo(_itemListData, (slot, data, index) =>
        {
            SlotBase slotBase = slot.GetComponent<SlotBase>();
            ChangeItem idAndCount = (ChangeItem)data;
            // Turns each ChangeItem's type, id and num into ObjectData for the slot and its card
            // click.
            ObjectData objData = Formatfactory.GetData(idAndCount.type, idAndCount.id, idAndCount.num);

            GameObject getLabel = slotBase.transform.FindChild("GetLabel").gameObject;
            // The per-slot GetLabel uses the same claimed test as the button, so all slots show it
            // together once the gift is taken.
            getLabel.SetActive((activityData.canReceive == ActivityState.ALREADY_OBTAIN));

            slotBase.SetInfo(objData);

            GameTools.OnClickCardEvent(slot, objData);
        });
    }


    void SetBtnEvent()
    {
        UIEventListener.Get(_buyOrReceiveBtn.gameObject).onClick = (go) =>
        {
            if (_activityData == null)
            {
                return;
            }

            // FININSH means the gift can be claimed: the player picks rewards in SelectRewardMgr,
            // and the callback sends the claim with the chosen list.
            if (_activityData.canReceive == ActivityState.FININSH)
            {
                Singleton<SelectRewardMgr>.Instance.Open(_activityData.items, cardPackList =>
                {
                    HttpProtocol.Send_C2SFirstRechargeGift(_activityData.activityId, true, cardPackList, 2);
                });
            }
            else
                if (_activityData.canReceive == ActivityState.UNFININSH)
                {
                    // UNFININSH leads to the gem area of the shop and closes both this board and
                    // the main activity board; ALREADY_OBTAIN clicks do nothing.
                    Singleton<LobbyShoppingBoardManager>.Instance.MoveToBuyGemsArea();
                    Close();
                    ActivityMainBoard.Close();
                }
        };
    }

    /// <summary>
    /// An unlisted state or null data yields an empty label.
    /// </summary>
    string GetBtnName(S2CFirstRechargeGift data)
    {
        if (data == null)
            return string.Empty;

        switch (data.canReceive)
        {
            case ActivityState.UNFININSH:
                return GameTools.ToLanguage("Activity_RechargeText");
            case ActivityState.FININSH:
                return GameTools.ToLanguage("GENERAL_BTN_GET");
            case ActivityState.ALREADY_OBTAIN:
                return GameTools.ToLanguage("GENERAL_BTN_GETEND");
        }

        return string.Empty;
    }
}
