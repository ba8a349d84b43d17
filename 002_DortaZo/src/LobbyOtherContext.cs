/*
 * Data context for the lobby sub-menu: Open and Close show and hide that board, and each handler
 * opens one feature view and then closes the sub-menu, or shows a fixed tip and closes it. Gated
 * handlers ask FunctionOpenManager by feature name first, and when the feature is not open the
 * sub-menu stays up.
 */
using UnityEngine;
using EZData;

public class LobbyOtherContext : EZData.Context
{
    public void Open()
    {
        UIMgr.Open(UIBoardType.LobbySubMenuBoard);
    }

    public void Close()
    {
        UIMgr.Close(UIBoardType.LobbySubMenuBoard);
    }
    public void OnOpenRecord()
    {
        // The record and skin handlers show a fixed tip and close without checking any function
        // switch.
        MessageTips.Show("录像功能暂未开启");
        Close();
    }
    public void OnOpenRanking()
    {
        if(Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Ranking", true))
        {
            SingletonObserver<RankingMgr>.Instance.Open();
            Close();
        }
    }
    public void OnOpenAchievement()
    {
        if (Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Achievement", true))
        {
            SingletonMonoBehaviour<AchievementManager>.Instance.Open();
            Close();
        }       
    }
    public void OnOpenMail()
    {
        if (Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Mail", true))
        {
            SingletonObserver<MailMgr>.Instance.Open();
            Close();
        }      
    }
    /// <summary>
    /// Gated on the "Log" function name and opens ActivityLogManager's view.
    /// </summary>
    public void OnOpenActivity()
    {
        if (Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Log", true))
        {
            Singleton<ActivityLogManager>.Instance.Open();
            Close();
        }        
    }
    public void OnOpenSkin()
    {
        MessageTips.Show("皮肤功能暂未开启");
        Close();
    }
    /// <summary>
    /// Goes through UIMgr.ReturnLobby and does not call Close itself.
    /// </summary>
    public void ReturnLobby()
    {
        UIMgr.ReturnLobby();
    }
}
