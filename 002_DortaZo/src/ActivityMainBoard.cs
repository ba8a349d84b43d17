/*
 * Shows the activity list board and routes each entry to its own detail board. Open adds this
 * component to the board object returned by UIMgr on the first call only. Every Open call then
 * re-finds the child widgets, rebuilds the list from ActivityMainBoardManager's tab entries and
 * wires the close handlers. Clicking an entry opens the detail board for that entry's activity
 * type, then asks the manager to request that activity's data. The static SetRedPoint binds a
 * slot's red point to a FunctionType by activity type, and other boards can call it too.
 */
#region

using DortaZo;
using UnityEngine;

#endregion

public class ActivityMainBoard : MonoBehaviour
{
    #region Cached Variables

    private GameObject _mask;
    private GameObject _closeBtn;
    private UIItemCollection_GameObject _activityList;
    private UIScrollView _view;

    /// <summary>
    /// Holds the component added on the first Open; later Open calls reuse it instead of adding
    /// another component.
    /// </summary>
    private static ActivityMainBoard _activityMainBoard;

    #endregion

    #region static

    public static void Open()
    {
        if (null == _activityMainBoard)
        {
            _activityMainBoard = UIMgr.Open(UIBoardType.ActivityMainBoard).gameObject.AddComponent<ActivityMainBoard>();
        }

        // Runs on every Open, so widget lookups and list contents come from the manager's current
        // tab map each time the board is shown.
        _activityMainBoard.SetInfo();
    }

    public static void Close()
    {
        // Close does nothing if Open has never run.
        if (null == _activityMainBoard)
        {
            return;
        }

        _activityMainBoard.CloseEvent();
    }

    #endregion

    private void SetInfo()
    {
        InitObject();
        RefreshItem();
        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
        UIEventListener.Get(_mask).onClick = CloseEvent;
    }

    /// <summary>
    /// The optional parameter lets this method serve both as a UIEventListener click delegate,
    /// which passes the clicked GameObject, and as a plain call from Close.
    /// </summary>
    private void CloseEvent(GameObject go = null)
    {
        UIMgr.Close(UIBoardType.ActivityMainBoard);
    }

    private void InitObject()
    {
        _mask = transform.FindChild("Mask").gameObject;
        _closeBtn = transform.FindChild("Root/CloseBtn").gameObject;
        // The same child object carries both the item collection and the scroll view.
        _activityList = GameTools.FindChildComponent<UIItemCollection_GameObject>(transform, "Root/ActivityList");
        _view = GameTools.FindChildComponent<UIScrollView>(transform, "Root/ActivityList");
    }

    private void RefreshItem()
    {
        // The manager returns a copy of its tab map values, so entries appear in the dictionary's
        // enumeration order.
        var infoList = SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetTabBtnList();
        _activityList.SetItemInfo(infoList, (slot, data, index) =>
        {
            var atData = data as ActivityTotal;
            var tran = slot.transform;
            var icon = GameTools.FindChildComponent<UISprite>(tran, "IconSprite");
            var redPoint = GameTools.FindChildComponent<UIRedPoint>(tran, "RedPoint");
            GameTools.SetAtlasAndSpriteName(icon, atData.btnIcon);
            SetRedPoint(redPoint, atData);

            // Each slot's closure captures that slot's own atData, so a click opens the board for
            // the matching entry.
            UIEventListener.Get(slot).onClick = go => { OpenActivitySubBoard(atData); };
        }, true);

        // The view is reset after the list is rebuilt, so a reopened board starts at its initial
        // scroll position.
        _view.ResetPosition();
    }

    private void OpenActivitySubBoard(ActivityTotal data)
    {

        // TYPE_NONE and any unlisted type open no detail board but still reach the data request
        // below.
        switch (data.type)
        {
            case ActivityType.TYPE_NONE:
                break;
            case ActivityType.GROWTH_FUND:
                Activity_GrowthFundBoard.Open(data);
                break;
            case ActivityType.SEVEN_LOGIN:
                Activity_ContinueLoginBoard.Open(data);
                break;
            case ActivityType.MONTHLY_PACKAGE:
                Activity_MonthCardBoard.Open(data);
                break;
            case ActivityType.FIRST_RECHARGE_DOUBLE:
                Activity_FirstBuyDoubleBoard.Open(data);
                break;
            case ActivityType.FIRST_RECHARGE_REWARD:
                Activity_FirstRechargeGiftBoard.Open(data);
                break;
            case ActivityType.REWARD_CODE:
                Activity_GiftKeyBoard.Open(data);
                break;
        }

        // Requests fresh data after the detail board opens, with isShowUI false. Boards listening
        // to ActivityChange redraw when SetActivity stores the reply. The manager sends nothing
        // for REWARD_CODE.
        SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.SendMsg(data, false);
    }

    /// <summary>
    /// Returns without change when either argument is null.
    /// </summary>
    public static void SetRedPoint(UIRedPoint redPoint, ActivityTotal atData)
    {
        if (null == redPoint || null == atData)
        {
            return;
        }

        // The four types that show a red point match the types that the manager's GetFunctionType
        // maps to a FunctionType. FIRST_RECHARGE_DOUBLE, REWARD_CODE and the rest fall to default,
        // which hides the red point.
        switch (atData.type)
        {
            case ActivityType.GROWTH_FUND:
                redPoint.SetTypes(FunctionType.Activity_GROWTH_FUND);
                redPoint.gameObject.SetActive(true);
                break;
            case ActivityType.SEVEN_LOGIN:
                redPoint.SetTypes(FunctionType.Activity_SEVEN_LOGIN);
                redPoint.gameObject.SetActive(true);
                break;
            case ActivityType.MONTHLY_PACKAGE:
                redPoint.SetTypes(FunctionType.Activity_MONTHLY_PACKAGE);
                redPoint.gameObject.SetActive(true);
                break;
            case ActivityType.FIRST_RECHARGE_REWARD:
                redPoint.SetTypes(FunctionType.Activity_FIRST_RECHARGE_REWARD);
                redPoint.gameObject.SetActive(true);
                break;
            default:
                redPoint.gameObject.SetActive(false);
                break;
        }
    }
}
