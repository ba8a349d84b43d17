/*
 * Opens and closes the language board and applies a chosen language, then sends the game state
 * machine its ToEndGame input.
 */
using System.Collections.Generic;
using Summoner;

public class SelectLanguageMgr : Singleton<SelectLanguageMgr> {

    private List<TD_LocalizationData> dataList;
    public List<TD_LocalizationData> DataList
    {
        get
        {
            // Each read replaces the cached list with the current localization table.
            dataList = TD_LocalizationDataManage.Instance.List;
            return dataList;
        }
    }


    public void Open()
    {
        UIMgr.Open(UIBoardType.SelectLanguageBoard);
    }

    public void Close()
    {
        UIMgr.Close(UIBoardType.SelectLanguageBoard);
    }

    public void ItemClickEvent(int index)
    {
        Close();
        // The dataList cache is filled only by DataList, so the index refers to the list the board
        // last read. Each entry's ID is cast directly to LanguageTypeName.
        SingletonMonoBehaviour<LocalizationManage>.Instance.LanguageType = (LanguageTypeName)dataList[index].ID;
        TD_Language_SCHDataManage.ChangeLanguage();
        // The board is closed before the language is changed and the ToEndGame broadcast is sent.
        Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.ToEndGame);
    }
}
