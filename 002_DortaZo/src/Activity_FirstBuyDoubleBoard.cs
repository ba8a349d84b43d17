/*
 * Shows the first-recharge-double activity with a button that leads to the gem shop. Open adds the
 * component once and then calls SetInfo each time. SetInfo wires the close handlers and reads
 * S2CFirstBuyDouble data from ActivityMainBoardManager. The button is enabled while the offer is
 * not sold out. A click moves the shop to the gems area and closes both this board and the
 * activity list board.
 */
using DortaZo;
using Summoner;
using UnityEngine;

public class Activity_FirstBuyDoubleBoard : MonoBehaviour
{
    private GameObject _closeBtn;
    private GameObject _mask;
    private UILabel _dateLabel;
    private UISprite _titleSprite;
    private GrayButton _gotoBtn;

    /// <summary>
    /// Created on the first Open and reused after that.
    /// </summary>
    private static Activity_FirstBuyDoubleBoard _firstBuyDoubleBoard;

    public static void Open(ActivityTotal activityBtnData)
    {
        if (activityBtnData == null)
        {
            return;
        }

        if (null == _firstBuyDoubleBoard)
        {
            _firstBuyDoubleBoard =
                UIMgr.Open(UIBoardType.Activity_FirstBuyDoubleBoard).gameObject
                    .AddComponent<Activity_FirstBuyDoubleBoard>();
        }

        _firstBuyDoubleBoard.SetInfo(activityBtnData);
    }

    public static void Close()
    {
        if (null == _firstBuyDoubleBoard)
        {
            return;
        }

        _firstBuyDoubleBoard.CloseEvent();
    }

    private void CloseEvent(GameObject go = null)
    {
        UIMgr.Close(UIBoardType.Activity_FirstBuyDoubleBoard);
    }

    private void SetInfo(ActivityTotal activityBtnData)
    {
        InitObject();
        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
        UIEventListener.Get(_mask).onClick = CloseEvent;

        var activityData =
            SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetActivity<S2CFirstBuyDouble>(
                activityBtnData.id);
        // The close handlers are wired before this check, so the board can still be closed when no
        // data is stored. The date, title and button are then left as they were.
        if (null == activityData)
        {
            return;
        }

        ActivityMainBoardManager.SetStartAndEdnDate(_dateLabel, activityBtnData);
        GameTools.SetAtlasAndSpriteName(_titleSprite, activityBtnData.icon);
        _gotoBtn.Name = GameTools.ToLanguage("Activity_RechargeText");
        // The button is enabled only while the offer is not sold out.
        _gotoBtn.Value = !activityData.sellout;

        // The closure captures this call's data object and checks sellout again at click time, so
        // clicks do nothing once it is sold out.
        UIEventListener.Get(_gotoBtn.gameObject).onClick = delegate
            {
                if (!activityData.sellout)
                {
                    Singleton<LobbyShoppingBoardManager>.Instance.MoveToBuyGemsArea();
                    // Closes this board first, then the activity list board it was opened from.
                    Close();
                    ActivityMainBoard.Close();
                }
            };
    }

    private void InitObject()
    {
        _dateLabel = GameTools.FindChildComponent<UILabel>(transform, "Root/DateLabel");
        _gotoBtn = GameTools.FindChildComponent<GrayButton>(transform, "Root/GotoBtn");
        _titleSprite = GameTools.FindChildComponent<UISprite>(transform, "Root/TitleSprite");
        _closeBtn = transform.FindChild("Root/CloseBtn").gameObject;
        _mask = transform.FindChild("Mask").gameObject;
    }
}
