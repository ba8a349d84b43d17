/*
 * Runs the mail panel. On open it fills a UIList of MailItem rows from MailMgr, wires the close,
 * mask and tab buttons, and selects the first tab. Two messenger events rebuild the list while
 * UpdateEvent has them registered. Clicking a row lets the row handle the click and refreshes
 * every row's state. If the row is then toggled on, a delayed coroutine scrolls _mailRoot so a row
 * lines up with an anchor. Tab clicks take effect only while FunctionOpenManager reports that
 * tab's function open.
 */
using CUIFrame;
using UnityEngine;
using System.Collections;
using DortaZo;

public class MailBoard : UIBase
{
    [SerializeField]
    private GameObject _maskClose;
    [SerializeField]
    private GameObject[] _closeBtns;
    [SerializeField]
    private UIScrollView _mailView;
    [SerializeField]
    private Transform _mailRoot;
    [SerializeField]
    private UITweener _detailTweener;
    [SerializeField]
    private MailItem _mailItemTemplate;

    /// <summary>
    /// Passed to UIList when the list is created; _height also turns an ID gap into an anchor
    /// offset in SetMoveAnchorPosition.
    /// </summary>
    [SerializeField]
    private int _countLimit = 1;
    [SerializeField]
    private int _width = 1;
    [SerializeField]
    private int _height = 100;
    [SerializeField]
    private Transform _moveAnchorObject;
    [SerializeField]
    private Transform _anchorObject;
    [SerializeField]
    private UITabBtn[] _tabBtns;

    /// <summary>
    /// Created lazily by MailItemList on first access, from the template and the three size fields.
    /// </summary>
    private UIList<MailItem, MailDetailData> _mailItem;
    /// <summary>
    /// Anchor's world position recorded on open and restored by OnClickEffect after each scroll
    /// target is taken.
    /// </summary>
    private Vector3 _startAnchorPosition;
    /// <summary>
    /// Previously clicked row, compared by ID to choose the scroll origin and target.
    /// </summary>
    private MailItem _lastSelectItem;
    private MailMgr Manager;

    private UIList<MailItem, MailDetailData> MailItemList
    {
        get
        {
            return _mailItem ?? (_mailItem = new UIList<MailItem, MailDetailData>(_mailItemTemplate, _countLimit, _width, _height));
        }
    }

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();
        Init();

    }

    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
    }

    public override void UpdateEvent(bool isRegister)
    {
        if (isRegister)
        {
            Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_MailDetailDataChange), RefreshMailList);
			Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_MailDetailPveDataChange), RefreshMailList);
        }
        else
        {
            Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_MailDetailDataChange), RefreshMailList);
			Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_MailDetailPveDataChange), RefreshMailList);
        }
    }

    void Init()
    {
        // Recorded before any click can move the anchor.
        _startAnchorPosition = _moveAnchorObject.position;
        // The template is hidden so only UIList's copies are visible.
        _mailItemTemplate.gameObject.SetActive(false);
        Manager = SingletonObserver<MailMgr>.Instance;
        RefreshMailList();
        _mailView.ResetPosition();
        SetBtnEvent();
        SetTabBtnValue(0);
    }

    void RefreshMailList(int id = 0)
    {
        // The message id is ignored; the list is rebuilt from GetMaillDetailData and each row's
        // click handler is set again.
        MailItemList.SetInfo(Manager.GetMaillDetailData(), delegate(MailItem slot, MailDetailData data, int index)
        {
            slot.SetInfo(index, data);
            UIEventListener.Get(slot.gameObject).onClick = delegate(GameObject go)
            {
                OnClickEvent(slot);
            };
        });

        // Tab highlights are taken from Manager.TabType on every rebuild.
        _tabBtns[0].Value = Manager.TabType == MailType.AnnounceMail;
		_tabBtns[1].Value = Manager.TabType == MailType.PVEBattleMail;
    }

    void OnClickEvent(MailItem slot)
    {
        // Runs before ToggleValue is read below, so that test sees any change the row makes.
        slot.OnClickEvent();

        for (int i = 0, count = MailItemList.Count; i < count; i++)
        {
            MailItemList[i].SetMailState();
            slot.ClearTweenerOnFinish();
        }

        // If a row with a smaller ID was selected before, the scroll is measured from that earlier
        // row to an anchor shifted by the ID gap; otherwise the clicked row moves to the fixed
        // anchor. A row toggled off only gets its tween finish setup.
        if (slot.ToggleValue)
        {
            if (null != _lastSelectItem && slot.ID > _lastSelectItem.ID)
            {
                OnClickEffect(_lastSelectItem.transform, SetMoveAnchorPosition(slot.ID));
            }
            else
            {
                OnClickEffect(slot.transform, _anchorObject);
            }
        }
        else
        {
            slot.SetTweenerOnFinish();
        }
        _lastSelectItem = slot;
    }

    Transform SetMoveAnchorPosition(int id)
    {
        // Last ID 2, clicked ID 5 and _height 100 put the moving anchor 300 above the fixed anchor
        // in local y.
        int count = id - _lastSelectItem.ID;
        _moveAnchorObject.localPosition = new Vector3(_anchorObject.localPosition.x, _anchorObject.localPosition.y + _height * count, _anchorObject.localPosition.z);
        return _moveAnchorObject;
    }

    void SetBtnEvent()
    {
        for (int i = 0, count = _closeBtns.Length; i < count; i++)
        {
            // Every close button and the mask call Manager.Close.
            UIEventListener.Get(_closeBtns[i]).onClick = delegate(GameObject go)
            {
                Manager.Close();
            };
        }

        UIEventListener.Get(_maskClose).onClick = delegate(GameObject go)
        {
            Manager.Close();
        };

        UIEventListener.Get(_tabBtns[0].gameObject).onClick = delegate(GameObject go)
        {
            // Works only while the inbox function is open: it highlights the tab, collapses every
            // row and sets TabType only when it differs.
            if (Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Mail_Inbox"))
            {
                SetTabBtnValue(0);
                _mailView.ResetPosition();

                int count = MailItemList.Count;
                for (int i = 0; i < count; i++)
                {
                    MailItemList[i].ToggleValue = false;
                }
                if (Manager.TabType != DortaZo.MailType.AnnounceMail)
                {
                    Manager.TabType = DortaZo.MailType.AnnounceMail;
                }
            }
        };
		
      	UIEventListener.Get(_tabBtns[1].gameObject).onClick = delegate(GameObject go)
		{
			if (Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Mail_PVE") ) 
            {
				SetTabBtnValue(1);
				_mailView.ResetPosition();
				
				int count = MailItemList.Count;
				for (int i = 0; i < count; i++) 
                {
					MailItemList[i].ToggleValue = false;
				}
				if (Manager.TabType != DortaZo.MailType.PVEBattleMail)
                {
					Manager.TabType = DortaZo.MailType.PVEBattleMail;
				}
			}

		};
    }

    void SetTabBtnValue(int index)
    {
        for (int i = 0, count = _tabBtns.Length; i < count; i++)
        {
            _tabBtns[i].Value = i == index;
        }

        // Each tab button is shown only while its function is open, so each call also refreshes
        // visibility.
        _tabBtns[0].gameObject.SetActive(Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Mail_Inbox"));
        _tabBtns[1].gameObject.SetActive(Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Mail_PVE"));
    }

    void OnClickEffect(Transform origin, Transform target)
    {
        if (null == origin || null == target)
        {
            return;
        }
        Vector3 originScreanPosition = origin.transform.position;
        Vector3 targetScreanPosition = target.transform.position;
        Vector2 moveInfo = new Vector2();
        // x holds the start y and y the end y; the root moves by the origin-target gap, so root 0,
        // origin 1.2 and target 0.8 give an end y of -0.4.
        moveInfo.x = _mailRoot.position.y;
        moveInfo.y = _mailRoot.position.y - (originScreanPosition.y - targetScreanPosition.y);
        // Any running scroll stops first, and none starts when origin and target already share a
        // y.
        StopCoroutine("MoveMailScrollViewPosition");
        if (originScreanPosition.y != targetScreanPosition.y)
        {
            StartCoroutine("MoveMailScrollViewPosition", moveInfo);
        }
        // Restored only after the target's position has been read above.
        _moveAnchorObject.position = _startAnchorPosition;
    }

    IEnumerator MoveMailScrollViewPosition(Vector2 moveInfo)
    {
        // Waits 0.25 s, then interpolates y over 0.15 s.
        yield return new WaitForSeconds(0.25f);
        float startPos = moveInfo.x;
        float endPos = moveInfo.y;
        float _viewMoveTime = 0.15f;
        
        float time = 0;
        Vector3 tempPos;
        while (time < _viewMoveTime)
        {
            time += Time.deltaTime;
            // The position is read again each frame, so only y is driven and any x or z change is
            // kept.
            tempPos = _mailRoot.position;
            tempPos.y = Mathf.Lerp(startPos, endPos, time / _viewMoveTime);
            _mailRoot.position = tempPos;
            yield return 0;
        }
        tempPos = _mailRoot.position;
        tempPos.y = endPos;
        _mailRoot.position = tempPos;
    }
}
