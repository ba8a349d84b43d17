/// <summary>
/// Holds the notice text and broadcasts Notice_Refresh on every assignment. It opens and closes the
/// NoticeBoard through UIMgr, and DoFirstOpen opens it only while FirstOpen is true.
/// </summary>
public class NoticeManager : Singleton<NoticeManager>
{
    private string _noticeTxt = string.Empty;

    public bool FirstOpen = false;

    public string NoticeTxt
    {
        get { return _noticeTxt; }
        set
        {
            _noticeTxt = value;
            Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.Notice_Refresh));
        }
    }

    public void DoFirstOpen()
    {
        if (FirstOpen)
        {
            // The flag is cleared before opening, so the board opens here at most once per time
            // the flag is set.
            FirstOpen = false;
            Open();
        }
    }

    public void Open()
    {
        UIBoardType UIType = UIBoardType.NoticeBoard;
        UIMgr.Open(UIType);
    }

    public void Close()
    {
        UIBoardType UIType = UIBoardType.NoticeBoard;
        UIMgr.Close(UIType);
    }
}
