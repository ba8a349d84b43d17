/*
 * Shows a battle log view and a card log view as two tabs of one board. The unselected view is
 * moved far off-screen instead of being hidden. Tab clicks do not change the UI directly; they set
 * the view type on ActivityLogManager. Its setter broadcasts ActivityLogBoard_TabChange, and
 * RefreshTabUI handles that broadcast while the listener is registered through UpdateEvent.
 * Opening the board selects Battle, and the close button and the mask both close the board through
 * the manager.
 */
using UnityEngine;
using Summoner;
using CUIFrame;

public class ActivityLogBoard : UIBase
{
	[SerializeField]
	private GameObject _maskClose;

	[SerializeField]
	private GameObject _closeBtn;

	[SerializeField]
	private UITabBtn[] _tabBtn;

	[SerializeField]
	private ActivityLogViewController _activityLogViewController;

	[SerializeField]
	private CardLogViewController _cardLogViewController;

	private ActivityLogManager Manager;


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
			Messenger<ActivityLogViewType>.AddListener(GameTools.ToName(MsgName.ActivityLogBoard_TabChange), RefreshTabUI);
		}
		else
		{
			Messenger<ActivityLogViewType>.RemoveListener(GameTools.ToName(MsgName.ActivityLogBoard_TabChange), RefreshTabUI);
		}
	}

	private void RefreshTabUI(ActivityLogViewType type)
	{
		// The inactive view keeps its GameObject active and is only moved out of sight, so its own
		// OnEnable/OnDisable hooks are not triggered by tab switches.
		Vector3 hiddenPos = new Vector3(15000f, 15000f, 0f);
		bool isShown = type == ActivityLogViewType.Battle;
		_activityLogViewController.transform.localPosition = ((!isShown) ? hiddenPos : Vector3.zero);
		// Tab index 0 must be Battle and index 1 must be Card, because SetBtnEvent casts the
		// button index straight to ActivityLogViewType.
		_tabBtn[0].Value = isShown;
		isShown = (type == ActivityLogViewType.Card);
		_cardLogViewController.transform.localPosition = ((!isShown) ? hiddenPos : Vector3.zero);
		_tabBtn[1].Value = isShown;
	}

	private void Init()
	{
		Manager = Singleton<ActivityLogManager>.Instance;
		Manager.ActivityLogViewType = ActivityLogViewType.Battle;
		SetBtnEvent();
		InitTabBtn();
	}

	private void InitTabBtn()
	{
		// Each tab button appears only if its function is open, but RefreshTabUI still sets Value
		// on both buttons.
		_tabBtn[0].gameObject.SetActive(Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Log_Battle", false));
		_tabBtn[1].gameObject.SetActive(Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Log_Donation", false));
	}

	private void SetBtnEvent()
	{
		UIEventListener.Get(_closeBtn).onClick = delegate
		{
			Manager.Close();
		};
		UIEventListener.Get(_maskClose).onClick = delegate
		{
			Manager.Close();
		};
		for (int i = 0; i < _tabBtn.Length; i++)
		{
			// The loop variable is copied so that each click delegate keeps its own index rather
			// than the final value of i.
			int index = i;
			UIEventListener.Get(_tabBtn[index].gameObject).onClick = delegate
			{
				Manager.ActivityLogViewType = (ActivityLogViewType)index;
			};
		}
	}
}
