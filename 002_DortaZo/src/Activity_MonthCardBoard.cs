/*
 * Shows the month card activity: the days value, a claim button and the reward list, plus a
 * shortcut to buy the card. Open creates the board through UIMgr only while the static field is
 * null, registers Refresh for ActivityChange, and calls SetInfo every time. SetInfo stores the
 * descriptor, binds the widgets, the close handlers and the buy button, then pulls
 * S2CMonthlyPackage from ActivityMainBoardManager. Refresh rebinds the claim handler to the newest
 * data and updates the label, the claim button state and the rewards. OnDestroy removes the
 * listener.
 */
using UnityEngine;
using System.Collections.Generic;
using DortaZo;

/// <summary>
/// 月卡活动
/// </summary>
public class Activity_MonthCardBoard : MonoBehaviour
{
    private GameObject _closeBtn;
    private GameObject _mask;
    private UILabel _dayCountLabel;
    private UISprite _titleSprite;
    private GrayButton _buyMonthCardBtn;
    private GrayButton _receiveBtn;
    private UIItemCollection_GameObject _itemList;
    private ActivityTotal _activityBtnData;

    private static Activity_MonthCardBoard _monthCardBoard;


    /// <summary>
    /// 打开属性
    /// </summary>
    public static void Open(ActivityTotal activityBtnData)
    {
        if (activityBtnData == null)
        {
            return;
        }

        if (null == _monthCardBoard)
        {
            _monthCardBoard = UIMgr.Open(UIBoardType.Activity_MonthCardBoard).gameObject.AddComponent<Activity_MonthCardBoard>();
            Summoner.Messenger<int, object>.AddListener(GameTools.ToName(MsgName.ActivityChange), _monthCardBoard.Refresh);
        }

        _monthCardBoard.SetInfo(activityBtnData);
    }

    /// <summary>
    /// 关闭属性
    /// </summary>
    public static void Close()
    {
        if (null != _monthCardBoard)
        {
            _monthCardBoard.CloseEvent(null);
        }
    }

    void CloseEvent(GameObject go = null)
    {
        UIMgr.Close(UIBoardType.Activity_MonthCardBoard);
    }

    void OnDestroy()
    {
        Debug.Log("Activity_MonthCardBoard OnDestroy() ~~~");
        Summoner.Messenger<int, object>.RemoveListener(GameTools.ToName(MsgName.ActivityChange), Refresh);
        Debug.Log("Activity_MonthCardBoard OnDestroy() ~~~");
    }

    void Refresh(int activityID, object activityData)
    {
        if (_activityBtnData == null || (_activityBtnData.id != activityID || activityData == null || !activityData.GetType().Equals(typeof(S2CMonthlyPackage))))
        {
            return;
        }
        Refresh(activityData as S2CMonthlyPackage);
    }

    void SetInfo(ActivityTotal activityBtnData)
    {
        // Set first so Refresh(int, object) can match incoming ActivityChange ids against it.
        _activityBtnData = activityBtnData;

        InitObject();

        GameTools.SetAtlasAndSpriteName(_titleSprite, activityBtnData.icon);
        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
        UIEventListener.Get(_mask).onClick = CloseEvent;
        // Buying leads to the monthly-package area of the shop and closes this board and the main
        // activity board.
        UIEventListener.Get(_buyMonthCardBtn.gameObject).onClick = (go) =>
        {
            Singleton<LobbyShoppingBoardManager>.Instance.MoveToBuyMonthlyPackageArea();
            Close();
            ActivityMainBoard.Close();
        };

        Refresh(SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetActivity<S2CMonthlyPackage>(activityBtnData.id));
    }

    void Refresh(S2CMonthlyPackage activityData)
    {
        if (activityData == null)
        {
            return;
        }

        // The handler captures this call's activityData, and each Refresh replaces it, so a claim
        // always passes the latest data received.
        UIEventListener.Get(_receiveBtn.gameObject).onClick = (go) =>
        {
            SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.ReceiveMonthCardReward(activityData);
        };

        // The duration value is inserted into the localized month-card text.
        _dayCountLabel.text = string.Format(GameTools.ToLanguage("Activity_MonthCardText"), activityData.duration);
        // The claim button's Value is true only when receive equals FININSH.
        _receiveBtn.Value = activityData.receive == ActivityState.FININSH;
        RefreshItemList(activityData.items);
    }

    void InitObject()
    {
        Transform tran = transform;
        _dayCountLabel = GameTools.FindChildComponent<UILabel>(tran, "Root/DayCountLabel");
        _buyMonthCardBtn = GameTools.FindChildComponent<GrayButton>(tran, "Root/BuyMonthCardBtn");
        _receiveBtn = GameTools.FindChildComponent<GrayButton>(tran, "Root/ReceiveBtn");
        _titleSprite = GameTools.FindChildComponent<UISprite>(tran, "Root/TitleSprite");
        _itemList = GameTools.FindChildComponent<UIItemCollection_GameObject>(tran, "Root/ItemList");

        _closeBtn = tran.FindChild("Root/CloseBtn").gameObject;
        _mask = tran.FindChild("Mask").gameObject;
    }

    void RefreshItemList(List<ChangeItem> items)
    {
        _itemList.SetItemInfo(items, (slot, data, index) =>
        {
            SlotBase slotBase = slot.GetComponent<SlotBase>();
            ChangeItem idAndCount = (ChangeItem)data;
            // Turns each ChangeItem's type, id and num into ObjectData for the slot and its card
            // click.
            ObjectData objData = Formatfactory.GetData(idAndCount.type, idAndCount.id, idAndCount.num);
            slotBase.SetInfo(objData);
            GameTools.OnClickCardEvent(slot, objData);
        });
    }
}
