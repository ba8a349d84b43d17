/*
 * Tracks which mail tab is shown and serves that tab's list. The PVE battle tab reads GameMgr's
 * PVE mail map, and every other tab reads the regular map. Open requests both mail lists from the
 * server before opening the board.
 */
using DortaZo;
using System.Collections.Generic;
/// <summary>
/// 邮件管理器
/// 目标：制作一个邮件资源，维护打开的当前邮件列表的分类，当前被打开的邮件数据
/// 更新邮件详情信息
/// </summary>
public class MailMgr : SingletonObserver<MailMgr>
{
    /// <summary>
    /// 当前被打开的邮件类型
    /// </summary>
    private MailType _tabType = MailType.AnnounceMail;
    /// <summary>
    /// 当前被打开的邮件类型
    /// </summary>
    public MailType TabType
    {
        get { return _tabType; }
        // Setting TabType broadcasts Common_MailDetailDataChange with 0 so listeners refresh. Open
        // writes the field directly and sends no broadcast.
        set
        {
            _tabType = value;
            Summoner.Messenger<int>.Broadcast(MsgName.Common_MailDetailDataChange.ToName(), 0);
        }
    }

    /// <summary>
    /// 当前pve战斗邮件ID
    /// </summary>
    public int CurrentPveBattleMailID { get; set; }
    /// <summary>
    /// 打开邮件详细列表
    /// </summary>
    public void Open()
    {
        Open(MailType.AnnounceMail);
    }
    /// <summary>
    /// 打开指定类型的邮件列表
    /// </summary>
    /// <param name="tabType"></param>
    public void Open(MailType tabType)
    {
        _tabType = tabType;
        HttpProtocol.Send_C2SMailDetail();
        HttpProtocol.Send_C2SMailDetailPve();
        UIMgr.Open(UIBoardType.MailBoard);
    }
    /// <summary>
    /// 关闭邮件列表
    /// </summary>
    public void Close()
    {
        UIMgr.Close(UIBoardType.MailBoard);
    }

    /// <summary>
    /// 获取显示对应邮件VM
    /// </summary>
    /// <returns></returns>
    public List<MailDetailData> GetMaillDetailData()
    {
        // Only PVEBattleMail selects the PVE map. Other PVE types, such as PVEResultMail, read the
        // regular map.
        return TabType == MailType.PVEBattleMail ?
         SingletonMonoBehaviour<GameMgr>.Instance.MailDetailPveDataMap.GetDataList<MailDetailData>() :
         SingletonMonoBehaviour<GameMgr>.Instance.MailDetailDataMap.GetDataList<MailDetailData>();
    }
}
