/*
 * Lets the player type a gift code and send it to the server. Open creates the board through UIMgr
 * only while the static field is null, then calls SetInfo on every Open. SetInfo binds the
 * widgets, the date and the title, limits input to letters and digits, and sets the receive
 * handler. The receive handler strips spaces, sends any non-empty code, and clears the field.
 */
using UnityEngine;
using DortaZo;

/// <summary>
/// 兑奖码
/// </summary>
public class Activity_GiftKeyBoard : MonoBehaviour
{
    private GameObject _closeBtn;
    private GameObject _mask;
    private UIInput _input;
    private UILabel _dateLabel;
    private UISprite _titleSprite;
    private GrayButton _receiveBtn;

    private static Activity_GiftKeyBoard _giftKeyBoard;

    public static void Open(ActivityTotal activityBtnData)
    {
        if (activityBtnData == null)
        {
            return;
        }

        if (null == _giftKeyBoard)
        {
            _giftKeyBoard = UIMgr.Open(UIBoardType.Activity_GiftKeyBoard).gameObject.AddComponent<Activity_GiftKeyBoard>();
        }

        _giftKeyBoard.SetInfo(activityBtnData);
    }

    public static void Close()
    {
        if (null == _giftKeyBoard)
        {
            return;
        }
        _giftKeyBoard.CloseEvent(null);
    }

    void CloseEvent(GameObject go = null)
    {
        UIMgr.Close(UIBoardType.Activity_GiftKeyBoard);
    }

    void SetInfo(ActivityTotal activityBtnData)
    {
        InitObject();

        ActivityMainBoardManager.SetStartAndEdnDate(_dateLabel, activityBtnData);
        GameTools.SetAtlasAndSpriteName(_titleSprite, activityBtnData.icon);

        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
        UIEventListener.Get(_mask).onClick = CloseEvent;

        // Restricts what the player can type to letters and digits.
        _input.validation = UIInput.Validation.Alphanumeric;

        UIEventListener.Get(_receiveBtn.gameObject).onClick = (go) =>
        {
            // Replace removes inner spaces as well as edge spaces, so " AB 12 " becomes "AB12";
            // Trim then drops other whitespace at the ends.
            string inputStr = _input.value.Replace(" ", string.Empty).Trim();

            if (!string.IsNullOrEmpty(inputStr))
            {
                // Nothing is sent when the cleaned code is empty.
                HttpProtocol.Send_C2SGiftCodeTake(inputStr);
            }

            // Cleared after every click, including clicks that sent nothing.
            _input.value = string.Empty;
        };
    }

    void InitObject()
    {
        Transform tran = transform;
        _dateLabel = GameTools.FindChildComponent<UILabel>(tran, "Root/DateLabel");
        _receiveBtn = GameTools.FindChildComponent<GrayButton>(tran, "Root/ReceiveBtn");
        _titleSprite = GameTools.FindChildComponent<UISprite>(tran, "Root/TitleSprite");
        _input = GameTools.FindChildComponent<UIInput>(tran, "Root/Input");

        _closeBtn = tran.FindChild("Root/CloseBtn").gameObject;
        _mask = tran.FindChild("Mask").gameObject;
    }
}
