/*
 * Modal text-input board opened through the static Show overloads. Refresh stores the callback and
 * box type, then binds both buttons again on each show. The confirm callback receives the input
 * text and returns whether the board should close. ShowRenameBoard wraps the caller's action in a
 * name validator that keeps the board open on invalid input.
 */
using System;
using CUIFrame;
using UnityEngine;

public class InputBoxBoard : UIBase
{
	[SerializeField]
	private UIInput _input;

	[SerializeField]
	private UILabel _contentLabel;

	[SerializeField]
	private UILabel _confirmBtn;

	[SerializeField]
	private UILabel _cancelBtn;

	private Func<string, bool> _confirmEvent;

	private BoxType _boxType = BoxType.ALLBtn;

	public static void Show(string contentStr, Func<string, bool> confirmEvent, BoxType type = BoxType.ALLBtn)
	{
		// The content string is also used as the input's default text.
		Show(contentStr, contentStr, confirmEvent, type);
	}

	public static void Show(string contentStr, string defaultText, Func<string, bool> confirmEvent, BoxType type)
	{
		InputBoxBoard inputBoxBoard = UIMgr.Open<InputBoxBoard>(UIBoardType.InputBoxBoard);
		if (inputBoxBoard != null)
		{
			inputBoxBoard.Refresh(contentStr, defaultText, confirmEvent, type);
		}
	}

	private void Refresh(string contentStr, string defaultText, Func<string, bool> confirmEvent, BoxType type)
	{
		_boxType = type;
		_confirmBtn.text = LocalizationManager.GENERAL_BTN_CONFIRM;
		_contentLabel.text = contentStr;
		_input.defaultText = defaultText;
		_confirmEvent = confirmEvent;
		SetBoxType();
		UIEventListener.Get(_confirmBtn.gameObject).onClick = delegate
		{
			OnConfirmEvent();
		};
		UIEventListener.Get(_cancelBtn.gameObject).onClick = delegate
		{
			UIMgr.Close(UIBoardType.InputBoxBoard);
		};
	}

	private void SetBoxType()
	{
		bool showCancel = _boxType == BoxType.ALLBtn;
		// ALLBtn shows both buttons and ConfirmBtn shows only confirm; any other type shows
		// neither.
		bool showConfirm = _boxType == BoxType.ConfirmBtn || showCancel;
		_confirmBtn.gameObject.SetActive(showConfirm);
		_cancelBtn.gameObject.SetActive(showCancel);
		if (_boxType == BoxType.ConfirmBtn)
		{
			// A lone confirm button is centred. Otherwise confirm goes to x = 100 and cancel to x
			// = -100.
			_confirmBtn.transform.localPosition = new Vector3(0f, _confirmBtn.transform.localPosition.y, 0f);
		}
		else
		{
			_confirmBtn.transform.localPosition = new Vector3(100f, _confirmBtn.transform.localPosition.y, 0f);
			_cancelBtn.transform.localPosition = new Vector3(-100f, _cancelBtn.transform.localPosition.y, 0f);
		}
	}

	public void OnConfirmEvent()
	{
		bool shouldClose = true;
		// With no callback, confirm just closes the board.
		if (_confirmEvent != null)
		{
			shouldClose = _confirmEvent(_input.value);
		}
		if (shouldClose)
		{
			UIMgr.Close(UIBoardType.InputBoxBoard);
		}
	}

	public static void ShowRenameBoard(string contentStr, Action<string> cEvent)
	{
		Show(LocalizationManager.GENERAL_ENTER_YOUR_NAME, delegate(string value)
		{
			// Validation uses the trimmed text, while cEvent receives value as it was typed.
			string text = value.Trim();
			if (string.IsNullOrEmpty(text))
			{
				MessageTips.Show(LocalizationManager.GENERAL_ENTER_YOUR_NAME);
				return false;
			}
			// The length bounds come from config and fall back to 2 and 15. Example: "A" fails the
			// check, and a 15-character name passes.
			int minLength = TD_CommonConfigDataManage.Instance.GetIntValue("Player_NameMin", 2);
			int maxLength = TD_CommonConfigDataManage.Instance.GetIntValue("Player_NameMax", 15);
			if (text.Length < minLength || text.Length > maxLength)
			{
				MessageTips.Show(GameTools.ToLanguage("PLAYER_NAME_LENGTH"));
				return false;
			}
			
			// Each return of false keeps the board open so the player can edit the name.
			if (GameTools.g_TrieFilter.HasBadWord(text))
			{
				MessageBoard.Push(LocalizationManager.GENERAL_ENTER_NAME_TIPS, string.Empty, string.Empty, string.Empty, null, null, false);
				return false;
			}
			if (cEvent != null)
			{
				cEvent(value);
			}
			return true;
		}, BoxType.ConfirmBtn);
	}
}
