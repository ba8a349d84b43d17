/*
 * Draws the head-portrait board from the shared PlayerHeadPortraitContext. Buttons are forwarded
 * to the context, and the list is redrawn on open and whenever the collection raises
 * OnSelectionChange. Child objects are switched on one per frame each time the board is enabled.
 */
using UnityEngine;
using System.Collections;

using CUIFrame;

/// <summary>
/// 头像界面：头像列表(选中、锁定、新头像标记)、关闭、返回和改名按钮，显示并执行PlayerHeadPortraitContext
/// </summary>
public class PlayerHeadPortraitBoard : UIBase
{
    [SerializeField]
    private UIItemCollection_GameObject _headPortraitList;

    [SerializeField]
    private GameObject _closeBtn;

    [SerializeField]
    private GameObject _returnBtn;

    [SerializeField]
    private GameObject _renameBtn;

    public void OnEnable()
    {
        StartCoroutine("SetAction");
    }

    /// <summary>
    /// Activates each direct child in turn, yielding a frame between them, so the board's parts
    /// appear in sequence.
    /// </summary>
    IEnumerator SetAction()
    {
        foreach (Transform tran in transform)
        {
            tran.gameObject.SetActive(true);
            yield return 0;
        }
    }

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        PlayerHeadPortraitContext context = GameManager.Instance.PlayerHeadPortraitContext;
        // The handlers capture the context instance fetched at open time.
        UIEventListener.Get(_closeBtn).onClick = delegate { context.OnClickClose(); };
        UIEventListener.Get(_returnBtn).onClick = delegate { context.OnClickReturnBtn(); };
        UIEventListener.Get(_renameBtn).onClick = delegate { context.OnClickRenameBtn(); };
        RefreshList();
    }

    public override void UpdateEvent(bool isRegister)
    {
        // Adding and removing use the same RefreshList method, so the -= removes the handler added
        // by +=.
        EZData.Collection<HeadPortraitItemContext> list = GameManager.Instance.PlayerHeadPortraitContext.HeadPortraitList;
        if (isRegister)
        {
            list.OnSelectionChange += RefreshList;
        }
        else
        {
            list.OnSelectionChange -= RefreshList;
        }
    }

    /// <summary>
    /// 每个头像：图标，锁定和新头像标记，选中标记；点击即选择(锁定的由Context提示)
    /// </summary>
    private void RefreshList()
    {
        EZData.Collection<HeadPortraitItemContext> list = GameManager.Instance.PlayerHeadPortraitContext.HeadPortraitList;
        // The collection's items are copied into a new List for the slot binder; index is the
        // slot's position and is compared with SelectedIndex to show the Selected mark.
        _headPortraitList.SetItemInfo(new System.Collections.Generic.List<HeadPortraitItemContext>(list.Items), (slot, data, index) =>
        {
            HeadPortraitItemContext item = data as HeadPortraitItemContext;
            Transform tran = slot.transform;
            GameTools.FindChildComponent<UISprite>(tran, "Icon").spriteName = item.IconName;
            tran.FindChild("Locked").gameObject.SetActive(item.State == HeadPortraitState.Locked);
            tran.FindChild("New").gameObject.SetActive(item.State == HeadPortraitState.New);
            tran.FindChild("Selected").gameObject.SetActive(index == list.SelectedIndex);
            // This handler does not redraw; the list is refreshed through the OnSelectionChange
            // handler registered in UpdateEvent.
            UIEventListener.Get(slot).onClick = delegate { list.SelectedIndex = index; };
        });
    }
}
