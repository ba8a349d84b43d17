/*
 * Runs the reward-choice board, where each card package among the pending rewards must get one
 * chosen reward before the player can confirm. The board reads its lists and the current package
 * index from the SelectRewardMgr singleton, and the two sides talk through two messenger events. A
 * package click sets the manager's index, and its setter broadcasts that package's choices, which
 * this board shows while a copy of the slot flies to the anchor. When the manager broadcasts a
 * recorded choice, the copy flies back, the package list is redrawn and the manager moves to the
 * next package with no choice. Both handlers are live only between UpdateEvent(true) and
 * UpdateEvent(false).
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using DortaZo;
using System.Collections;
using System;
using CUIFrame;

public class SelectRewardBoard : UIBase
{
    /// <summary>
    /// Columns per row for the common list. The value is passed into the UIList only once, when
    /// CommonItemList is first built, so changing it later has no effect on an existing list.
    /// </summary>
    [SerializeField] private int _commonItemMaxPerLine = 3;
    [SerializeField] private int _packageItemWidth = 140;
    [SerializeField] private int _packageItemMaxPerLine = 3;

    [SerializeField] private GameObject _closeBtn;
    [SerializeField] private GrayButton _confirmBtn;
    [SerializeField] private GameObject _cancelBtn;
    [SerializeField] private int _commonItemWidth;
    /// <summary>
    /// 公用地宝物列表项高度
    /// </summary>
    [SerializeField] private int _commonItemHeight;
    /// <summary>
    /// 包裹列表项高度
    /// </summary>
    [SerializeField] private int _packageItemHeight;
    /// <summary>
    /// 公用宝物格子模板
    /// </summary>
    [SerializeField] private SlotBase _commonItemTemplate;
    /// <summary>
    /// 包裹宝物格子模板
    /// </summary>
    [SerializeField] private SlotBase _packageItemTemplate;
    /// <summary>
    /// 公用宝物根节点
    /// </summary>
    [SerializeField] private Transform _commonAreaRoot;
    /// <summary>
    /// 包裹宝物根节点
    /// </summary>
    [SerializeField] private Transform _packageAreaRoot;
    /// <summary>
    /// 宝物选择区域
    /// </summary>
    [SerializeField] private SelectionRewardArea _selectionAreaRoot;
    /// <summary>
    /// 宝物选效果
    /// </summary>
    [SerializeField] private SlotBase _packageSelectionItem;
    [SerializeField] private Transform _anchorObject;

    private UIList<SlotBase, ObjectData> _commonItem = null;   //公用地宝物列表
    /// <summary>
    /// Built lazily on first access, after the serialized template and sizes are assigned; the same
    /// UIList is then reused by every refresh.
    /// </summary>
    private UIList<SlotBase, ObjectData> CommonItemList
    {
        get
        {
            return _commonItem ?? (_commonItem = new UIList<SlotBase, ObjectData>(_commonItemTemplate, _commonItemMaxPerLine, _commonItemWidth, _commonItemHeight));
        }
    }
    private UIList<SlotBase, ObjectData> _packageItem = null;  //包裹宝物列表
    private UIList<SlotBase, ObjectData> PackageItemList
    {
        get
        {
            return _packageItem ?? (_packageItem = new UIList<SlotBase, ObjectData>(_packageItemTemplate, _packageItemMaxPerLine, _packageItemWidth, _packageItemHeight));
        }
    }
    /// <summary>
    /// 宝物选择界面Manager
    /// </summary>
    private SelectRewardMgr Manager;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        Init();
    }

    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }

    /// <summary>
    /// Adds both handlers when isRegister is true and removes them otherwise. Removal matches only
    /// because the same method groups are passed on both sides, so changing a handler on one side
    /// alone would leave a stale listener.
    /// </summary>
    public override void UpdateEvent(bool isRegister)
    {
        if (isRegister)
        {
            Summoner.Messenger<ObjectData>.AddListener(MsgName.SelectRewardBoard_SelectItemChange.ToName(), RefreshPackageSelectionItem);
            Summoner.Messenger<List<ObjectData>>.AddListener(MsgName.SelectRewardBoard_OnClickPackageItemChange.ToName(), RefreshSelectionItemList);
        }
        else
        {
            Summoner.Messenger<ObjectData>.RemoveListener(MsgName.SelectRewardBoard_SelectItemChange.ToName(), RefreshPackageSelectionItem);
            Summoner.Messenger<List<ObjectData>>.RemoveListener(MsgName.SelectRewardBoard_OnClickPackageItemChange.ToName(), RefreshSelectionItemList);
        }
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void Init()
    {
        // Must be assigned before the refreshes below, since each of them reads its lists from the
        // manager.
        Manager = Singleton<SelectRewardMgr>.Instance;

        InitActivity();

        SetBtnEvent();
        RefreshCommonItemList();
        RefreshPackageItemList();
        RefreshConfirmBtn();
    }

    private void InitActivity()
    {
    }

    /// <summary>
    /// 刷新公共地宝物列表
    /// </summary>
    private void RefreshCommonItemList()
    {
        CommonItemList.SetInfo(Manager.CommonChangeItemList, (slot, data, index) =>
        {
            slot.SetInfo(data);
        });
    }

    /// <summary>
    /// 刷新包裹地宝物列表
    /// </summary>
    private void RefreshPackageItemList()
    {
        // Taken from the number of common items, e.g. 2 when there are two common items. It is
        // assigned before SetInfo so that it is in effect while the package slots are filled.
        PackageItemList.offset = Manager.CommonChangeItemList.Count;
        PackageItemList.SetInfo(Manager.PackageChangeItemList, (slot, data, index) =>
        {
            slot.SetInfo(data);
            // Each refresh replaces the slot's click handler, which captures that slot's own
            // index. Setting PackageItemIndex makes the manager broadcast the choice list that
            // RefreshSelectionItemList shows.
            UIEventListener.Get(slot.gameObject).onClick = delegate(GameObject go) 
            {
                Manager.PackageItemIndex = index; 
            };
        });
    }

    /// <summary>
    /// 刷新包裹地宝物列表的选中项
    /// </summary>
    /// <param name="data"></param>
    private void RefreshPackageSelectionItem(ObjectData data)
    {
        // Reached through the manager's broadcast after a choice is stored. data is the package
        // entry, which by then already carries the chosen reward's icon, quality and count.
        RefreshConfirmBtn();

        _packageSelectionItem.gameObject.SetActive(true);
        _packageSelectionItem.SetInfo(data);

        StartCoroutine(PackageSelectionItemEndMoveEffect());
    }

    /// <summary>
    /// 包裹选中项目启动飞行动画
    /// </summary>
    private IEnumerator PackageSlelectionItemStartMoveEffect()
    {
        float time = 0;

        float playTime = 0.35f;

        UIWidget widget = _selectionAreaRoot.GetComponent<UIWidget>();

        Vector3 targetPos = _anchorObject.position;

        // The flying copy starts on the clicked package slot, so the index must be a valid slot
        // here. It is, because this coroutine starts only after a non-empty list arrives, and the
        // manager sends null for an out-of-range index.
        _packageSelectionItem.transform.position = PackageItemList[Manager.PackageItemIndex].transform.position;
        Vector3 startPos = _packageSelectionItem.transform.position;
        _packageSelectionItem.SetInfo(Manager.PackageChangeItemList[Manager.PackageItemIndex]);

        _packageSelectionItem.gameObject.SetActive(true);

        // With playTime 0.35 at about 60 frames per second, the loop runs roughly 21 frames. The
        // last step can push value past 1, and Vector3.Lerp clamps it so the copy ends exactly on
        // the anchor.
        while (time < playTime)
        {
            time += Time.deltaTime;
            float value = time / playTime;

            _packageSelectionItem.transform.position = Vector3.Lerp(startPos, targetPos, value);
            // The selection area fades in together with the move.
            widget.alpha = value;

            // Yielding 0 resumes the coroutine on the next frame.
            yield return 0;
        }
    }


    private IEnumerator PackageSelectionItemEndMoveEffect()
    {
        float time = 0;
        float playTime = 0.35f;
        UIWidget widget = _selectionAreaRoot.GetComponent<UIWidget>();

        // Reverse of the start effect: the copy moves from the anchor back to the package slot
        // while the selection area fades out.
        _packageSelectionItem.transform.position = _anchorObject.position;
        Vector3 startPos = _packageSelectionItem.transform.position;
        Vector3 targetPos = PackageItemList[Manager.PackageItemIndex].transform.position;

        while(time<playTime)
        {
            time += Time.deltaTime;
            float value = time/playTime;
            _packageSelectionItem.transform.position = Vector3.Lerp(startPos, targetPos, value);
            widget.alpha = 1 - value;
            yield return 0;
        }
        _packageSelectionItem.gameObject.SetActive(false);

        // Redrawn after the copy is hidden, so the slot now shows the chosen reward that the
        // manager wrote into the package entry.
        RefreshPackageItemList();

        // The short pause lets the redrawn list show before AutoSelectNextPackage sets the next
        // index, which restarts the whole cycle. When no package is left without a choice, that
        // call returns and the cycle stops.
        yield return new WaitForSeconds(0.1f);

        Manager.AutoSelectNextPackage();
    }

    private void RefreshSelectionItemList(List<ObjectData> dataList)
    {
        // The manager sends null for an out-of-range index or a missing entry, and an empty list
        // offers nothing to pick; in both cases no animation starts.
        if (dataList == null || dataList.Count <= 0)
        {
            return;
        }

        _selectionAreaRoot.SetInfo(dataList);

        StartCoroutine(PackageSlelectionItemStartMoveEffect());
    }

    /// <summary>
    /// 刷新确认按钮状态
    /// </summary>
    private void RefreshConfirmBtn()
    {
        // Shows as gray until every package has a choice.
        _confirmBtn.Value = Manager.AllSelect;
    }

    private void SetBtnEvent()
    {
        UIEventListener.Get(_closeBtn).onClick = delegate(GameObject go){ Manager.Close(); };
        UIEventListener.Get(_confirmBtn.gameObject).onClick = delegate(GameObject go)
        {
            // CanClickConfirm applies the same all-chosen rule as AllSelect. If it fails, only a
            // tip is shown and nothing is sent.
            if (Manager.CanClickConfirm())
            {
                Manager.ConfirmEvent();
            }
            else
            {
                MessageTips.Show(GameTools.ToLanguage("select_cardpackage"));
            }
        };
        UIEventListener.Get(_cancelBtn).onClick = delegate(GameObject go) 
        {
            // Only hides the choice UI. The manager's index and the choices already recorded are
            // left unchanged.
            _packageSelectionItem.gameObject.SetActive(false);
            _selectionAreaRoot.gameObject.SetActive(false);
        };
    }
}
