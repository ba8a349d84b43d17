/*
 * Exposes static Open and Close through UIMgr. On opening, binds the four page buttons to the
 * LobbyBoardContext taken from GameManager and tags three of them with red-point types.
 */
using CUIFrame;
using UnityEngine;

/// <summary>
/// 大厅主菜单：切换大厅的页面（商店、卡牌、战斗、公会），每次先回到大厅再打开对应页面；商店、卡牌、公会按钮带红点
/// </summary>
public class MainMenuBoard : UIBase
{
    [SerializeField]
    private GameObject _shopBtn;

    [SerializeField]
    private GameObject _cardBtn;

    [SerializeField]
    private GameObject _battleBtn;

    [SerializeField]
    private GameObject _guildBtn;

    public static void Open()
    {
        UIMgr.Open(UIBoardType.MainMenuBoard);
    }

    public static void Close()
    {
        UIMgr.Close(UIBoardType.MainMenuBoard);
    }

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        LobbyBoardContext lobbyContext = GameManager.Instance.LobbyBoardContext;
        UIEventListener.Get(_shopBtn).onClick = delegate
        {
            // Returning to the lobby first means each page opens from the lobby rather than over
            // whatever page is showing; the battle button does only this step.
            UIMgr.ReturnLobby();
            lobbyContext.OnOpenShop();
        };
        UIEventListener.Get(_cardBtn).onClick = delegate
        {
            UIMgr.ReturnLobby();
            lobbyContext.OnOpenCard();
        };
        UIEventListener.Get(_battleBtn).onClick = delegate
        {
            UIMgr.ReturnLobby();
        };
        UIEventListener.Get(_guildBtn).onClick = delegate
        {
            UIMgr.ReturnLobby();
            lobbyContext.OnOpenEthnicGroup();
        };

        // Each of these buttons needs a child named RedPoint carrying UIRedPoint.
        GameTools.FindChildComponent<UIRedPoint>(_shopBtn.transform, "RedPoint").SetTypes(FunctionType.Shop);
        GameTools.FindChildComponent<UIRedPoint>(_cardBtn.transform, "RedPoint").SetTypes(FunctionType.Card);
        GameTools.FindChildComponent<UIRedPoint>(_guildBtn.transform, "RedPoint").SetTypes(FunctionType.Guild);
    }
}
