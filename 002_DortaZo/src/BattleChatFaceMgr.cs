/*
 * Singleton front for the battle chat board: it opens and closes the board through UIMgr and turns
 * chat requests into Messenger broadcasts, which reach the board only while its listeners are
 * registered.
 */
using System;

using Object = UnityEngine.Object;

public class BattleChatFaceMgr : Singleton<BattleChatFaceMgr>
{
    public void Open()
    {        
        UIMgr.Open(UIBoardType.BattleChatFaceBoard);
    }

    public void Close()
    {
        UIMgr.Close(UIBoardType.BattleChatFaceBoard);
    }

    /// <summary>
    /// 显示聊天
    /// </summary>
    public void ShowChat(bool isEnemy,int index)
    {
        Summoner.Messenger<bool,int>.Broadcast(GameTools.ToName(MsgName.BattleChatFaceBoard_ShowChat), isEnemy, index);
    }    

    /// <summary>
    /// 显示Npc聊天
    /// </summary>
    public void ShowPveNpcChat(string value)
    {
        Summoner.Messenger<string>.Broadcast(GameTools.ToName(MsgName.BattleChatFaceBoard_ShowPveNpcChat), value);
    }


}
