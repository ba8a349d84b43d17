/*
 * Drives the card donation log view, which has three lists (all, wanted and donated), each a
 * UIItemCollection of day groups. While enabled, it listens for view-type changes and donation log
 * data changes. A type change moves lists into or out of the scroll view, and a data change
 * rebuilds all three lists. Tab clicks only set ActivityLogManager's view type; nothing here calls
 * RefreshViewType directly.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardLogViewController : MonoBehaviour
{
    [SerializeField]
    private UITabBtn[] _tabBtns;
    [SerializeField]
    private GameObject _returnTopBtn;
    [SerializeField]
    private UIItemCollection _allItemRoot;
    [SerializeField]
    private UIItemCollection _requireItemRoot;
    [SerializeField]
    private UIItemCollection _donateRoot;
    [SerializeField]
    private UIScrollView _viewRoot;
    [SerializeField]
    private Transform _tempRoot;


    void OnEnable()
    {
        // These listeners are removed in OnDisable with the same names and handlers, so each
        // enable/disable pair leaves no duplicate subscription.
        Summoner.Messenger<ActivityLogCardViewType>.AddListener(GameTools.ToName(MsgName.ActivityLogBoard_CardView_TypeChange), RefreshViewType);
        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_DonateCardLogDataChange), RefreshItem);
        Init();

    }

    void OnDisable()
    {
        Summoner.Messenger<ActivityLogCardViewType>.RemoveListener(GameTools.ToName(MsgName.ActivityLogBoard_CardView_TypeChange), RefreshViewType);
        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_DonateCardLogDataChange), RefreshItem);
    }

    void Init()
    {
        // Each enable resets the type to All and highlights tab 0; the lists themselves are filled
        // only when RefreshItem runs on a data change message.
        Singleton<ActivityLogManager>.Instance.ActivityLogCardViewType = ActivityLogCardViewType.All;
        SetTabBtn(0);
        SetBtnEvent();

    }


    #region Refresh View
    /// <summary>
    /// The message's int is ignored, and all three lists are rebuilt from ActivityLogManager. Each
    /// day group is placed below the previous one by its AllHeight plus cellHeight: groups 150 and
    /// 90 high with cellHeight 20 sit at y 0 and -170.
    /// </summary>
    void RefreshItem(int i = 0)
    {
        float tempHeight = 0;
        _allItemRoot.SetItemInfo(Singleton<ActivityLogManager>.Instance.AllDonateCardLogDataList, delegate(MonoBehaviour slot, object data, int index)
        {
            CardAllItemLogItem item = slot.GetComponent<CardAllItemLogItem>();
            List<DonateCardLogData> dataTemp = data as List<DonateCardLogData>;
            item.SetInfo(dataTemp);
            item.transform.localPosition = new Vector3(0, -tempHeight, 0);
            tempHeight += item.AllHeight + _allItemRoot.cellHeight;
        }, false);

        // Reset so each list starts stacking from its own top.
        tempHeight = 0;
        _requireItemRoot.SetItemInfo(Singleton<ActivityLogManager>.Instance.RequireCardLogDataList, delegate(MonoBehaviour slot, object data, int index)
        {
            CardAllItemLogItem item = slot.GetComponent<CardAllItemLogItem>();
            List<DonateCardLogData> dataTemp = data as List<DonateCardLogData>;
            item.SetInfo(dataTemp);
            item.transform.localPosition = new Vector3(0, -tempHeight, 0);
            tempHeight += item.AllHeight + _requireItemRoot.cellHeight;
        }, false);

        tempHeight = 0;
        _donateRoot.SetItemInfo(Singleton<ActivityLogManager>.Instance.DonateCardLogDataList, delegate(MonoBehaviour slot, object data, int index)
        {
            CardAllItemLogItem item = slot.GetComponent<CardAllItemLogItem>();
            List<DonateCardLogData> dataTemp = data as List<DonateCardLogData>;
            item.SetInfo(dataTemp);
            item.transform.localPosition = new Vector3(0, -tempHeight, 0);
            tempHeight += item.AllHeight + _donateRoot.cellHeight;
        }, false);

        _viewRoot.ResetPosition();
    }

    void RefreshViewType(ActivityLogCardViewType type)
    {
        // Only the list matching type is parented to the scroll view at its origin; the other two
        // move under _tempRoot at invisiblePos.
        Vector3 invisiblePos = new Vector3(15000, 15000, 0);
        bool isValue = type == ActivityLogCardViewType.All;
        _allItemRoot.transform.parent = isValue ? _viewRoot.transform : _tempRoot;
        _allItemRoot.transform.localPosition = isValue? Vector3.zero : invisiblePos;

        isValue = type == ActivityLogCardViewType.Want;
        _requireItemRoot.transform.parent = isValue ? _viewRoot.transform : _tempRoot;
        _requireItemRoot.transform.localPosition = isValue ? Vector3.zero : invisiblePos;

        isValue = type == ActivityLogCardViewType.Donate;
        _donateRoot.transform.parent = isValue ? _viewRoot.transform : _tempRoot;
        _donateRoot.transform.localPosition = isValue ? Vector3.zero : invisiblePos;

        _viewRoot.ResetPosition();
        // The tab index is the enum's integer value, so _tabBtns must be ordered by
        // ActivityLogCardViewType's values.
        SetTabBtn((int)type);
    }

    void SetTabBtn(int index)
    {
        int count = _tabBtns.Length;
        for (int i = 0; i < count; i++)
        {
            _tabBtns[i].Value = i == index;
        }
    }
    #endregion

    #region  Set Btn Event
    void SetBtnEvent()
    {
        UIEventListener.Get(_returnTopBtn).onClick = delegate(GameObject go)
        {
            _viewRoot.ResetPosition();
        };


        int count = _tabBtns.Length;
        for (int i = 0; i < count; i++)
        {
            // A per-iteration copy, so each closure keeps its own index rather than sharing the
            // loop variable.
            int index = i;
            UIEventListener.Get(_tabBtns[index].gameObject).onClick = delegate(GameObject go)
            {
                // Index maps to the enum by cast, the reverse of SetTabBtn's mapping.
                Singleton<ActivityLogManager>.Instance.ActivityLogCardViewType = (ActivityLogCardViewType)index;
            };
        }
    }
    #endregion
}
