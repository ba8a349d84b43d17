/*
 * Shows one friendly-battle entry in one of three sub-views chosen by the record's
 * FriendlyBattleState: 0 shows the FriendlyWaitItem view, 1 the FriendlyFightingItem and 2 the
 * FriendlyResultItem. SetInfo hides all three first, then activates the matching one; for state 0
 * it also fills the slot and wires the buttons, the accept button sending the entry's Index to the
 * server.
 */
using UnityEngine;
using System;

public class FriendlyBattleItem : MonoBehaviour {

    [SerializeField]
    SlotBase sb_info;
    [SerializeField]
    private UILabel tag_info;
    [SerializeField]
    private UITabBtn Tab_battle;
    [SerializeField]
    private GameObject btn_battle;
    [SerializeField]
    private GameObject btn_disable;

    [SerializeField]
    FriendlyWaitItem fwi;

    [SerializeField]
    FriendlyFightingItem ffi;

    [SerializeField]
    FriendlyResultItem fri;

    ObjectData od;

    public void SetInfo(ObjectData od) 
    {
        this.od = od;
        // Hiding every view first means a state outside 0 to 2 leaves the entry with none shown.
        CloseAllItem();
        DebugXL.Log (od.QueryInt (GameTools.ToName(DisplayType.FriendlyBattleState))+"     BatteInfoState    --------------------------------====================");
        switch (od.QueryInt(GameTools.ToName(DisplayType.FriendlyBattleState)))
        {
            case 0:
                {
                    fwi.gameObject.SetActive(true);
                    sb_info.SetInfo(od);
                    // True only when the entry's PID differs from the local PlayerID.
                    Tab_battle.Value = (od.QueryInt(GameTools.ToName(DisplayType.PID)) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID) ? false : true;
                    SetBtn();
                }
                break;
            case 1:
                {
                    ffi.gameObject.SetActive(true);
                    ffi.SetInfo(od);
                }
                break;
            case 2:
                {
                    fri.gameObject.SetActive(true);
                    fri.SetInfo(od);
                }
                break;
        }
        
    }
    private void CloseAllItem() 
    {
        fri.gameObject.SetActive(false);
        fwi.gameObject.SetActive(false);
        ffi.gameObject.SetActive(false);
    }

    private void SetBtn() 
    {
        // Handlers are assigned, not added, so calling SetInfo again replaces them; the click is
        // refused with a tip when GuildManager reports an existing friendly-battle application.
        UIEventListener.Get(btn_battle).onClick = (go) => 
        {
            if (SingletonObserver<GuildManager>.Instance.CheckAlreadyApplyFriendlyBattle())
            {
                MessageTips.Show("无法重复发起友谊战");
                return;
            }
            SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_FriendlyBattleAccept(od.QueryInt(GameTools.ToName(DisplayType.Index)));
        };
        UIEventListener.Get(btn_disable).onClick = (go) => 
        {
            MessageTips.Show("您无法向自己发起挑战");
        };
    }
}
