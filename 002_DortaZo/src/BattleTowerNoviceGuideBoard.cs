/// <summary>
/// 新手战斗中介绍防御塔的引导界面，由新手引导事件打开、关闭；战斗结束时也会关闭。
/// </summary>
public class BattleTowerNoviceGuideBoard : CUIFrame.UIBase
{
    /// <summary>
    /// 打开引导界面(已打开时保持原样)
    /// </summary>
    public static void Show()
    {
        UIMgr.Open<BattleTowerNoviceGuideBoard>(UIBoardType.BattleTowerNoviceGuideBoard);
    }

    /// <summary>
    /// 关闭引导界面，未打开时什么也不做
    /// </summary>
    public static void Close()
    {
        UIMgr.Close(UIBoardType.BattleTowerNoviceGuideBoard);
    }
}
