/*
 * Fills the battle log list from ActivityLogManager's newest-first data and switches items between
 * full height (_height) and compact height (_simpleHeight). While enabled, it refills the list on
 * every Common_ActivityLogDataChange message. Enabling also refills the list, binds the toggle
 * button and sets the button's Value. A height switch stacks the items again and shifts the root
 * so that the item found near the anchor stays at the anchor's height.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityLogViewController : MonoBehaviour
{
	[SerializeField]
	private UIItemCollection _logItemRoot;

	[SerializeField]
	private Transform _anchorTranform;

	[SerializeField]
	private int _height = 300;

	[SerializeField]
	private int _simpleHeight = 200;

	[SerializeField]
	private UILabel _setItemHeightLabel;

	[SerializeField]
	private UITabBtn _setItemHeightBtn;

	/// <summary>
	/// False means full-height items. Init sets the button's Value but does not reset this flag.
	/// </summary>
	private bool _isSimpleItem;

	private void OnEnable()
	{
		Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Common_ActivityLogDataChange), RefreshActivityLogItemList);
		Init();
	}

	private void OnDisable()
	{
		Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Common_ActivityLogDataChange), RefreshActivityLogItemList);
	}

	private void Init()
	{
		RefreshActivityLogItemList();
		SetBtnEvent();
		_setItemHeightBtn.Value = true;
	}

	/// <summary>
	/// The default of 0 lets Init call this directly. The whole list is refilled whatever id the
	/// message carries.
	/// </summary>
	private void RefreshActivityLogItemList(int id = 0)
	{
		List<ActivityLogData> activityLogDataList = Singleton<ActivityLogManager>.Instance.GetActivityLogDataList();
		_logItemRoot.SetItemInfo(activityLogDataList, delegate(MonoBehaviour slot, object data, int index)
		{
			ActivityLogItem activityLogItem = slot as ActivityLogItem;
			ActivityLogData info = data as ActivityLogData;
			activityLogItem.SetInfo(info);
		}, true);
	}

	private void SetBtnEvent()
	{
		UIEventListener.Get(_setItemHeightBtn.gameObject).onClick = delegate
		{
			_isSimpleItem = !_isSimpleItem;
			SetItemHeightEvent(_isSimpleItem);
			_setItemHeightBtn.Value = !_setItemHeightBtn.Value;
			_setItemHeightLabel.text = ((!_isSimpleItem) ? LocalizationManager.GENERAL_TAPTOHIDECARDS : LocalizationManager.GENERAL_TAPTODISPLAYCARDS);
		};
	}

	public void SetItemHeightEvent(bool isSimpleItem)
	{
		if (null == _logItemRoot || _logItemRoot.Count <= 0)
		{
			return;
		}
		// If no item is at or below the anchor threshold, the first item is the one kept in place.
		Transform keptItem = _logItemRoot[0].transform;
		int i = 0;
		for (int count = _logItemRoot.Count; i < count; i++)
		{
			Transform itemTransform = _logItemRoot[i].transform;
            Vector3 outVector = itemTransform.position;
            // Picks the first item, in collection order, whose world y is at most the anchor y
            // plus 5% of its absolute value. Example: anchor y = -2 gives a threshold of -1.9.
            if (outVector.y <= _anchorTranform.position.y + Mathf.Abs(_anchorTranform.position.y * 0.05f))
			{
				keptItem = itemTransform;
				break;
			}
		}
		int j = 0;
		for (int count = _logItemRoot.Count; j < count; j++)
		{
			ActivityLogItem activityLogItem = _logItemRoot[j] as ActivityLogItem;
			if (!(null == activityLogItem))
			{
				activityLogItem.SetItemHeight(isSimpleItem);
				float itemHeight = (!isSimpleItem) ? _height : _simpleHeight;
				// Items are stacked downward from 0 by index. With _height 300, index 2 goes to y
				// = -600; in compact mode with 200 it goes to y = -400.
				activityLogItem.transform.localPosition = new Vector3(activityLogItem.transform.localPosition.x, j * -itemHeight, 0f);
			}
		}
        Vector3 rootPosition = _logItemRoot.transform.position;       
        // Moves the root by the kept item's new offset from the anchor. Example: if the item ends
        // up at y 1.5 and the anchor is at 1.0, the root moves down by 0.5.
        float rootY = rootPosition.y - (keptItem.position.y - _anchorTranform.position.y);
		_logItemRoot.transform.position = new Vector3(_logItemRoot.transform.position.x, rootY, _logItemRoot.transform.position.z);
		if (!isSimpleItem)
		{
			// The collection's position is reset only when switching back to full height.
			_logItemRoot.ResetPosition();
		}
	}
}
