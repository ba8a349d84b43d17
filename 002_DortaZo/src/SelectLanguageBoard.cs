/*
 * Lists the available languages from SelectLanguageMgr in a scrolling list and asks for
 * confirmation before switching. Each visible row gets its entry text and a click handler for its
 * own index. The confirmed choice is handed back to SelectLanguageMgr.ItemClickEvent.
 */
using UnityEngine;
using CUIFrame;

public class SelectLanguageBoard : UIBase {

    [SerializeField]
    private GameObject _closeBtn;

[SerializeField]
    private UIWrapContentPlus _languageRoot;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        Init();
    }

    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }

    private void Init()
    {
        // maxIndex is the last entry's index, so 5 languages give 4 and an empty list gives -1.
        // Reading DataList here also refreshes the list that ItemClickEvent later indexes.
        _languageRoot.maxIndex =  Singleton<SelectLanguageMgr>.Instance.DataList.Count- 1;
        SetBtnEvent();
    }

    private void OnUpdateItem(GameObject go, int index, int realIndex)
    {
        var dataList = Singleton<SelectLanguageMgr>.Instance.DataList;
        if (dataList.Count > realIndex)
        {
            go.SetActive(true);
            go.GetComponent<LanguageItem>().SetInfo(dataList[realIndex]);
            // realIndex is captured on each call, so a reused row's handler always points at the
            // entry it currently shows.
            UIEventListener.Get(go).onClick = delegate { ItemEvent(realIndex); };
        }
        else
        {
            go.SetActive(false);
        }
    }

    private void ItemEvent(int index)
    {
        string titleInfo = "是否真的需要修改语言？";

         System.Action yesAction = delegate { Singleton<SelectLanguageMgr>.Instance.ItemClickEvent(index); };
        // Only a yes action is given, so declining does nothing further.
        MessageBoard.Push(titleInfo, string.Empty, string.Empty, string.Empty, yesAction, null, true);
    }

    private void SetBtnEvent()
    {
        UIEventListener.Get(_closeBtn).onClick = delegate
        {
            Singleton<SelectLanguageMgr>.Instance.Close();
        };

        _languageRoot.onInitializeItem += OnUpdateItem;
    }
}
