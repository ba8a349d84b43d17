/*
 * Displays the notice text held by NoticeManager in a label. Clicking the board's button closes it
 * through the manager's Close. The label is filled when the board opens and again on each
 * Notice_Refresh message while the listener is registered.
 */
using UnityEngine;

public class NoticeBoard : CUIFrame.UIBase
{
    [SerializeField]
    UILabel _contentLabel;

    [SerializeField]
    private GameObject _closeBtn;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        Init();
    }

    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }

    private void Init()
    {
        RefreshNotice();

        SetBtnEvent();
    }

    private void SetBtnEvent()
    {
        UIEventListener.Get(_closeBtn).onClick = (GameObject go) =>
            {
                Singleton<NoticeManager>.Instance.Close();
            };
    }

    public override void UpdateEvent(bool isRegister)
    {
        if (isRegister)
        {
            // The manager broadcasts this message every time its NoticeTxt is assigned.
            Summoner.Messenger.AddListener(GameTools.ToName(MsgName.Notice_Refresh), RefreshNotice);
        }
        else
        {
            Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.Notice_Refresh), RefreshNotice);
        }
    }

    void RefreshNotice()
    {
        // Empty text leaves the label's previous content unchanged.
        if (_contentLabel != null  && !string.IsNullOrEmpty(Singleton<NoticeManager>.Instance.NoticeTxt))
        {
            _contentLabel.text =  Singleton<NoticeManager>.Instance.NoticeTxt;
        }
    }
}
