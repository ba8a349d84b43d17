using System.Collections.Generic;

/// <summary>
/// 錦標賽Mgr
/// </summary>
public class ArenaBoardMgr : Singleton<ArenaBoardMgr>
{
    public int YourArenaLevel = 0;

    /// <summary>
    /// 數據項目
    /// </summary>
    private List<TD_CompetitiveLevelData> datas;

    /// <summary> 已開啟的Level </summary>
    public int openedInfoLevel;
    
    /// <summary>
    /// 打開界面
    /// </summary>
    /// <param name="yourArenaLevel">你的排名，預設為0</param>
    public void Open(int yourArenaLevel=0)
    {
        // The tier list is taken from the table at open time; ArenaBoard.Init reads this cached
        // list.
        YourArenaLevel = yourArenaLevel;
        datas = TD_CompetitiveLevelDataManage.Instance.List;
        UIMgr.Open(UIBoardType.ArenaBoard);
    }

    /// <summary>
    /// 關閉界面
    /// </summary>
    public void Close()
    {
        UIMgr.Close(UIBoardType.ArenaBoard);
    }

    /// <summary>
    /// 獲取資料
    /// </summary>
    /// <returns></returns>
    public List<TD_CompetitiveLevelData> GetDatas()
    {
        return datas;
    }

    /// <summary> 打開ArenaInfoBoard </summary>
    public void OpenInfoBoard(int level)
    {
        // The info board reads this level when it opens, so it must be set before UIMgr.Open.
        openedInfoLevel = level;
        UIMgr.Open(UIBoardType.ArenaInfoBoard);
    }

    /// <summary> 關掉ArenaInfoBoard </summary>
    public void CloseInfoBoard()
    {
        UIMgr.Close(UIBoardType.ArenaInfoBoard);
    }
}
