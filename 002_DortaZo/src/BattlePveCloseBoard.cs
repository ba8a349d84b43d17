/*
 * Shows a PVE close button that asks for confirmation and, if confirmed, broadcasts a ReturnLobby
 * FSM input. The board opens lazily through a static instance on the first Show. CloseEvent closes
 * the board and forgets the instance, so the next Show opens it again.
 */
using UnityEngine;
using System;


public class BattlePveCloseBoard : CUIFrame.UIBase
{

    [SerializeField]
    private GameObject _closeBtn;


    private static BattlePveCloseBoard _instance;
    private static BattlePveCloseBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<BattlePveCloseBoard>(UIBoardType.BattlePveCloseBoard);
            }
            return _instance;
        }
    }

    public static void Show()
    {
        Instance.SetCloseBtnEvent();
    }

    private void SetCloseBtnEvent()
    {
        // onClick is assigned rather than added, so repeated Show calls leave exactly one handler
        // bound.
        UIEventListener.Get(_closeBtn).onClick =
            (go) =>
            {
                Action sureCallBack = () =>
                {      
                    //发送关闭消息
                    Summoner.Messenger<GameInputType>.Broadcast(MsgName.GameFSMInputEvent.ToName(),
                                                               GameInputType.ReturnLobby);
                };

                MessageBoard.Push(GameTools.ToLanguage("Tips_BreakPVEBattle"),
                                string.Empty, string.Empty, string.Empty,
                                sureCallBack, null, true);
            };
    }

    /// <summary>
    /// 关闭PVE关闭面板
    /// </summary>
    public static void CloseEvent()
    {
        UIMgr.Close(UIBoardType.BattlePveCloseBoard);
        _instance = null;
    }
}
