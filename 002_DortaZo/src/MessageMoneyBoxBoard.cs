/*
 * Opens the out-of-gold board through UIMgr and fills its fixed localized texts and the price on
 * each call to Show.
 */
using System;
using CUIFrame;
using UnityEngine;

/// <summary>
/// 金币不足提示框：显示所需金币，确认执行购买回调，取消执行取消回调，之后关闭
/// </summary>
public class MessageMoneyBoxBoard : UIBase
{
    [SerializeField]
    private UILabel _titleLabel;

    [SerializeField]
    private UILabel _contentLabel;

    [SerializeField]
    private UILabel _priceLabel;

    [SerializeField]
    private UILabel _confirmBtn;

    [SerializeField]
    private UILabel _cancelBtn;

    /// <param name="price">所需金币</param>
    /// <param name="cancelEvent">取消回调</param>
    /// <param name="confirmEvent">确认回调</param>
    public static void Show(int price, Action cancelEvent, Action confirmEvent)
    {
        // Callers pass cancel before confirm; if no board opens, neither callback will run.
        MessageMoneyBoxBoard board = UIMgr.Open<MessageMoneyBoxBoard>(UIBoardType.MessageMoneyBoxBoard);
        if (null != board)
        {
            board.Refresh(price, cancelEvent, confirmEvent);
        }
    }

    private void Refresh(int price, Action cancelEvent, Action confirmEvent)
    {
        // Title, body and button texts are reset on every Show, so nothing from an earlier call
        // remains.
        _titleLabel.text = LocalizationManager.Out_of_Gold_Title;
        _contentLabel.text = LocalizationManager.Out_of_Gold_Details;
        _priceLabel.text = price.ToString();
        _confirmBtn.text = LocalizationManager.GENERAL_BTN_CONFIRM;
        _cancelBtn.text = Config.GetText("Cancel");
        // Each Show replaces both handlers, so only the latest callbacks fire; the board closes
        // before the callback, which may then open another board.
        UIEventListener.Get(_confirmBtn.gameObject).onClick = delegate
        {
            UIMgr.Close(UIBoardType.MessageMoneyBoxBoard);
            if (null != confirmEvent)
            {
                confirmEvent();
            }
        };
        UIEventListener.Get(_cancelBtn.gameObject).onClick = delegate
        {
            UIMgr.Close(UIBoardType.MessageMoneyBoxBoard);
            if (null != cancelEvent)
            {
                cancelEvent();
            }
        };
    }
}
