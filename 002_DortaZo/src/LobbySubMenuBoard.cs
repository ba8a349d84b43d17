/*
 * Wires each sub-menu button to a command when the board opens, and attaches red-point types to
 * the mail and achievement buttons. Every command except language goes through the one
 * LobbyOtherContext fetched from GameManager at that moment. The board keeps no state of its own.
 */
using CUIFrame;
using UnityEngine;

/// <summary>
/// 大厅子菜单：录像、排行榜、成就、邮件、活动日志、皮肤、语言和返回大厅的按钮，执行LobbyOtherContext的命令；
/// 邮件和成就按钮带红点
/// </summary>
public class LobbySubMenuBoard : UIBase
{
    [SerializeField]
    private GameObject _recordBtn;

    [SerializeField]
    private GameObject _rankingBtn;

    [SerializeField]
    private GameObject _achievementBtn;

    [SerializeField]
    private GameObject _mailBtn;

    [SerializeField]
    private GameObject _activityBtn;

    [SerializeField]
    private GameObject _skinBtn;

    [SerializeField]
    private GameObject _languageBtn;

    [SerializeField]
    private GameObject _returnLobbyBtn;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        LobbyOtherContext otherContext = GameManager.Instance.LobbyOtherContext;
        // Assigning onClick with = replaces any earlier handler, so opening the board again does
        // not stack duplicate commands.
        UIEventListener.Get(_recordBtn).onClick = delegate { otherContext.OnOpenRecord(); };
        UIEventListener.Get(_rankingBtn).onClick = delegate { otherContext.OnOpenRanking(); };
        UIEventListener.Get(_achievementBtn).onClick = delegate { otherContext.OnOpenAchievement(); };
        UIEventListener.Get(_mailBtn).onClick = delegate { otherContext.OnOpenMail(); };
        UIEventListener.Get(_activityBtn).onClick = delegate { otherContext.OnOpenActivity(); };
        UIEventListener.Get(_skinBtn).onClick = delegate { otherContext.OnOpenSkin(); };
        // Language is the one button that skips the context and opens the SelectLanguageMgr
        // singleton directly.
        UIEventListener.Get(_languageBtn).onClick = delegate { Singleton<SelectLanguageMgr>.Instance.Open(); };
        UIEventListener.Get(_returnLobbyBtn).onClick = delegate { otherContext.ReturnLobby(); };

        // Each button must have a child named RedPoint carrying UIRedPoint; the mail dot covers
        // both mail function types.
        GameTools.FindChildComponent<UIRedPoint>(_mailBtn.transform, "RedPoint").SetTypes(FunctionType.Mail, FunctionType.PVE_Mail);
        GameTools.FindChildComponent<UIRedPoint>(_achievementBtn.transform, "RedPoint").SetTypes(FunctionType.Achievement);
    }
}
