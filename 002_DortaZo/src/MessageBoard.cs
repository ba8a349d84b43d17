/*
 * Queues message requests on the board instance from UIMgr and shows the head of the queue. Push
 * appends and draws only when the queue was empty. Each button click goes through Answer, which
 * drops the head, then draws the next message or closes the board, and only after that runs the
 * clicked callback.
 */
using System;
using System.Collections.Generic;
using CUIFrame;
using UnityEngine;

/// <summary>
/// 消息框：显示标题、内容和确认/取消按钮，点击时关掉这条消息再执行对应回调。
/// 同时推送多条时排队，一条一条显示，最后一条点完关闭界面。
/// </summary>
public class MessageBoard : UIBase
{
    [SerializeField]
    private UILabel _titleLabel;

    [SerializeField]
    private UILabel _contentLabel;

    /// <summary>
    /// These are the button labels; their GameObjects receive the clicks.
    /// </summary>
    [SerializeField]
    private UILabel _confirmBtn;

    [SerializeField]
    private UILabel _cancelBtn;

    /// <summary>
    /// 先进先出，第0条是正在显示的
    /// </summary>
    private readonly List<MessageData> _messageList = new List<MessageData>();

    /// <summary>
    /// 推送消息
    /// </summary>
    /// <param name="content">内容</param>
    /// <param name="title">标题</param>
    /// <param name="confirmText">确认按钮文字，空则为默认的“确定”</param>
    /// <param name="cancelText">取消按钮文字，空则为默认的“取消”</param>
    /// <param name="confirmEvent">确认回调</param>
    /// <param name="cancelEvent">取消回调</param>
    /// <param name="showCancel">是否显示取消按钮</param>
    public static void Push(string content, string title, string confirmText, string cancelText, Action confirmEvent = null, Action cancelEvent = null, bool showCancel = true)
    {
        MessageBoard board = UIMgr.Open<MessageBoard>(UIBoardType.MessageBoard);
        // With no board, the message and its callbacks are dropped.
        if (null == board)
        {
            return;
        }
        board._messageList.Add(new MessageData()
        {
            Content = content,
            Title = title,
            ConfirmText = string.IsNullOrEmpty(confirmText) ? LocalizationManager.GENERAL_BTN_CONFIRM : confirmText,
            CancelText = string.IsNullOrEmpty(cancelText) ? Config.GetText("Cancel") : cancelText,
            ConfirmEvent = confirmEvent,
            CancelEvent = cancelEvent,
            ShowCancel = showCancel
        });
        // Example: pushing A then B leaves [A, B] with A shown; B is drawn only after A is
        // answered.
        if (board._messageList.Count == 1)
        {
            board.Refresh();
        }
    }

    private void Refresh()
    {
        MessageData data = _messageList[0];
        _titleLabel.text = data.Title;
        _contentLabel.text = data.Content;
        _confirmBtn.text = data.ConfirmText;
        _cancelBtn.text = data.CancelText;
        _cancelBtn.gameObject.SetActive(data.ShowCancel);
        // Handlers are replaced, not added, and they capture this data, so a click always answers
        // the message on screen.
        UIEventListener.Get(_confirmBtn.gameObject).onClick = delegate
        {
            Answer(data.ConfirmEvent);
        };
        UIEventListener.Get(_cancelBtn.gameObject).onClick = delegate
        {
            Answer(data.CancelEvent);
        };
    }

    /// <summary>
    /// 先显示下一条或关闭界面，再执行回调，回调里可以再推送消息
    /// </summary>
    private void Answer(Action callback)
    {
        _messageList.RemoveAt(0);
        if (_messageList.Count > 0)
        {
            Refresh();
        }
        else
        {
            // Closing before the callback runs lets a callback that pushes a message open the
            // board again, with that message alone in the queue.
            UIMgr.Close(UIBoardType.MessageBoard);
        }
        // A null callback only advances or closes the board.
        if (null != callback)
        {
            callback();
        }
    }

    private class MessageData
    {
        public string Content;
        public string Title;
        public string ConfirmText;
        public string CancelText;
        public Action ConfirmEvent;
        public Action CancelEvent;
        public bool ShowCancel;
    }
}
