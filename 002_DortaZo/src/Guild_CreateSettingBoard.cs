/*
 * Builds the board that either creates a new guild or edits the settings of the player's current
 * guild. It picks the mode from whether the player's guild ID is 0. Open attaches this component
 * to the board once, caches it in a static field, and reruns SetInfo on every open. SetInfo first
 * looks up every widget and then fills the emblem grid, the apply-type selector and the trophy
 * selector. The Create button calls GuildManager.CreateGuild, and the Save button sends the
 * settings straight over the socket. Both buttons read the apply type and trophy value back
 * through the same selector indices that SetSelectArea wrote.
 */
using UnityEngine;
using System.Collections.Generic;

//Creating or settings of the guild
public class Guild_CreateSettingBoard : MonoBehaviour
{
	//内容展示部分
	UIItemCollection_GameObject _iconList;
	UISprite _guildIconSprite;
	UISprite _selectGuildBackground;
	UILabel _titleLabel;
	UILabel _costLabel;
	UIInput _guildNameInput;
	UIInput _descInput;
	SelectionWidget _applyTypeSelectWidget;
	SelectionWidget _needTrophySelectWidget;
	
	//功能相关
	GameObject _mask;
	GameObject _closeBtn;
	GameObject _inputNameBackground;
	GameObject _selectGuildIconMask;
	GameObject _selectGuildIconBtn;
	GameObject _selectGuildIconPanel;
	GrayButton _saveBtn;
	GrayButton _createBtn;
	
	#region static function
	/// <summary>
	/// Single cached instance. Open creates the board and adds this component only while this field
	/// is null, so later opens reuse the same object.
	/// </summary>
	static Guild_CreateSettingBoard _createSettingBoard;

	public static void Open()
	{
		if (null == _createSettingBoard)
		{
			// The component is added at runtime to the board that UIMgr opens.
			_createSettingBoard = UIMgr.Open(UIBoardType.Guild_CreateSettingBoard).gameObject.AddComponent<Guild_CreateSettingBoard>();
		}
		// SetInfo runs on every Open, not only the first one, so all fields, handlers and widget
		// contents are rebuilt each time.
		_createSettingBoard.SetInfo();
	}
	public static void Close()
	{
		if (null != _createSettingBoard)
		{
			_createSettingBoard.CloseEvent();
		}
	}
	/// <summary>
	/// The GameObject parameter lets this method be assigned directly as a click handler. Code
	/// calls it with no argument.
	/// </summary>
	void CloseEvent(GameObject go = null)
	{
		UIMgr.Close(UIBoardType.Guild_CreateSettingBoard);
	}
	#endregion

	/// <summary>
	/// Resolves every widget by its hierarchy path. These fields stay unset until this runs, and
	/// every other method in this class depends on them.
	/// </summary>
	void InitObject()
	{
		Transform transBoard = transform;
		_iconList = GameTools.FindChildComponent<UIItemCollection_GameObject>(transBoard,"Root/EmblemSelectArea/EmblemPanel");
		_guildIconSprite = GameTools.FindChildComponent<UISprite>(transBoard,"Root/EmblemSelectArea/EmblemIconScript");
		_selectGuildBackground = GameTools.FindChildComponent<UISprite>(transBoard,"Root/EmblemSelectArea/EmblemPanel/InputNameBackground");
		_titleLabel = GameTools.FindChildComponent<UILabel>(transBoard, "Root/TitleLabel");
		_costLabel = GameTools.FindChildComponent<UILabel>(transBoard, "Root/CreateBtn/BtnInfo/CostLabel");
		_guildNameInput = GameTools.FindChildComponent<UIInput>(transBoard, "Root/GuildNameArea/InputGuildName");
		_descInput = GameTools.FindChildComponent<UIInput>(transBoard, "Root/DescArea/InputDesc");
		_applyTypeSelectWidget = GameTools.FindChildComponent<SelectionWidget>(transBoard, "Root/ApplyTypeSelectArea");
		_needTrophySelectWidget = GameTools.FindChildComponent<SelectionWidget>(transBoard, "Root/NeedTrophySelectArea");
		
		_mask = transBoard.FindChild("Mask").gameObject;
		_closeBtn = transBoard.FindChild("Root/CloseBtn").gameObject;
		_inputNameBackground = transBoard.FindChild("Root/GuildNameArea/InputGuildName/Background").gameObject;
		_selectGuildIconMask = transBoard.FindChild("Root/EmblemSelectArea/EmblemPanel/SelectIconMask").gameObject;
		_selectGuildIconBtn = transBoard.FindChild("Root/EmblemSelectArea/SelectEmblemBtn").gameObject;
		_selectGuildIconPanel = transBoard.FindChild("Root/EmblemSelectArea/EmblemPanel").gameObject;
		_saveBtn = GameTools.FindChildComponent<GrayButton>(transBoard, "Root/SaveBtn");
		_createBtn = GameTools.FindChildComponent<GrayButton>(transBoard, "Root/CreateBtn");
	}

	/// <summary>
	/// The order matters here. InitObject must come first, and the emblem panel is hidden only
	/// after its grid has been built. The mode check is last, because both SetCreateGuild and
	/// SetSettingGuild overwrite values the earlier steps set.
	/// </summary>
	void SetInfo()
	{
		InitObject();
		_saveBtn.Value = true;
		_createBtn.Value = true;
		// The name length cap comes from config and defaults to 15 when the key is absent.
		_guildNameInput.characterLimit = TD_CommonConfigDataManage.Instance.GetIntValue("Guild_NameMax", 15);

		CreateSelectGuildIconArea();
		SetCreateBtnShowState();
		SetBtnsEvent();
		_selectGuildIconPanel.SetActive(false);
		// A guild ID of 0 means the player has no guild, so the board opens in create mode. Any
		// other value opens it in edit mode.
		if (0 == SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I))
		{
			SetCreateGuild();
		}
		else
		{
			SetSettingGuild();
		}
	}

	/// <summary>
	/// Greys out the Create button when CheckCreateCondition fails. The call passes no argument, so
	/// no tip is shown.
	/// </summary>
	void SetCreateBtnShowState()
	{
		_createBtn.Value = CheckCreateCondition();
	}
	
	/// <summary>
	/// Edit mode shows the current guild's name, emblem, description, apply type and trophy limit.
	/// The name is locked, and only the Save button is shown.
	/// </summary>
	void SetSettingGuild()
	{
		ObjectData guildData = SingletonObserver<GuildManager>.Instance.myGuild;
		_titleLabel.text = GameTools.ToLanguage("GuildCreat_Edit");
		_guildNameInput.value = GameTools.QueryString(guildData, DisplayType.GuildName_S);
		// The guild name cannot change in edit mode. Its input is disabled and its editable
		// background is hidden.
		_guildNameInput.enabled = false;
		_inputNameBackground.gameObject.SetActive(false);
		_guildIconSprite.spriteName = SingletonMonoBehaviour<GameMgr>.Instance.QueryString(DataType.GuildIcon_S);
		_descInput.value = GameTools.QueryString(guildData, DisplayType.Desc_S);

		// The stored integer is cast straight to the enum and handed to SetSelectArea, which
		// selects the matching option.
		DortaZo.GuildType applyType = (DortaZo.GuildType)GameTools.QueryInt(guildData, DisplayType.GuildType);
		int trophyLimit = GameTools.QueryInt(guildData, DisplayType.TrophyLimit);
		SetSelectArea(applyType,trophyLimit);
		
		_createBtn.gameObject.SetActive(false);
		_saveBtn.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Create mode resets the form to empty fields, shows the creation cost, preselects the Open
	/// type and the lowest trophy option, and sets the configured starting emblem.
	/// </summary>
	void SetCreateGuild()
	{
		// Rechecks the Create button state after each change to the name, so the button turns
		// active or grey while the player types.
		EventDelegate.Set(_guildNameInput.onChange, ()=>
		                  {
			SetCreateBtnShowState();
		}
		                  );
		_guildNameInput.enabled = true;
		_inputNameBackground.gameObject.SetActive(true);
		_titleLabel.text = GameTools.ToLanguage("GuildCreat_ButtonName");
		_guildNameInput.value = string.Empty;
		_descInput.value = string.Empty;
		TD_CommonConfigData commonCData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Creating_Cost");
		_costLabel.text = commonCData.Value;
		SetSelectArea();
		// The initial emblem is a portrait-table ID stored in config. The table maps that ID to a
		// sprite name.
		int iconID = int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Badge_Init").Value);
		string iconName = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(iconID).IconName;
		// An empty icon name is only logged. The empty name is still assigned to the sprite.
		if (string.IsNullOrEmpty(iconName))
		{
			Debug.LogError("No CommonSet Icon");
		}
		_guildIconSprite.spriteName = iconName;
		
		_saveBtn.gameObject.SetActive(false);
		_createBtn.gameObject.SetActive(true);
		SetCreateBtnShowState();
	}
	
	/// <summary>
	/// Wires every click handler. SetInfo calls this on each open, and each assignment replaces the
	/// previous handler, so handlers never stack.
	/// </summary>
	void SetBtnsEvent()
	{
		UIEventListener.Get(_selectGuildIconBtn).onClick = (go)=>
		{
			_selectGuildIconPanel.SetActive(true);
		};
		
		UIEventListener.Get(_guildIconSprite.gameObject).onClick = (go)=>
		{
			_selectGuildIconPanel.SetActive(true);
		};
		
		UIEventListener.Get(_mask).onClick = CloseEvent;
		UIEventListener.Get(_closeBtn).onClick = CloseEvent;
		UIEventListener.Get(_selectGuildIconMask).onClick = (go)=>
		{
			_selectGuildIconPanel.SetActive(false);
		};
		
		UIEventListener.Get(_saveBtn.gameObject).onClick = (go)=>
		{
			// In edit mode, any filtered word in the description blocks the save with a tip.
			if (GameTools.g_TrieFilter.HasBadWord(_descInput.value))
			{
				MessageBoard.Push(GameTools.ToLanguage("GENERAL_ENTER_NAME_TIPS"), string.Empty, string.Empty, string.Empty, null, null, false);
				return;
			}
			
			//action
			DortaZo.GuildType applyType = (DortaZo.GuildType)System.Enum.GetValues(typeof(DortaZo.GuildType)).GetValue(_applyTypeSelectWidget.Index);
			// The selector value is one of the numeric strings SetSelectArea generated, so
			// int.Parse gets the trophy threshold back.
			int needTrophy = int.Parse(_needTrophySelectWidget.Value);
			SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_GuildSetting(_guildIconSprite.spriteName, applyType, needTrophy, _descInput.value);
			CloseEvent();
		};
		
		UIEventListener.Get(_createBtn.gameObject).onClick = (go)=>
		{
			// Passing true makes each failed check show its own tip before the method returns.
			if (!CheckCreateCondition(true))
			{
				return;
			}
			
			// A filtered word in the name blocks creation. Filtered words in the description are
			// not blocked; they are masked below.
			if (GameTools.g_TrieFilter.HasBadWord(_guildNameInput.value))
			{
				MessageBoard.Push(GameTools.ToLanguage("GENERAL_ENTER_NAME_TIPS"), string.Empty, string.Empty, string.Empty, null, null, false);
				return;
			}
			
			//submit
			string curDescValue = _descInput.value;
			// Each filtered word in the description is replaced with '*' before it is sent.
			string newDescValue = GameTools.g_TrieFilter.Replace(curDescValue, '*');
			DortaZo.GuildType applyType = (DortaZo.GuildType)System.Enum.GetValues(typeof(DortaZo.GuildType)).GetValue(_applyTypeSelectWidget.Index);
			int needTrophy = int.Parse(_needTrophySelectWidget.Value);
			SingletonObserver<GuildManager>.Instance.CreateGuild(_guildNameInput.value, _guildIconSprite.spriteName, newDescValue, applyType, needTrophy);
			CloseEvent();
		};
	}
	
	/// <summary>
	/// Runs three checks in order and returns at the first failure. First, the player's gold must
	/// be at least the configured creation cost. Second, the name must be non-empty and contain no
	/// space anywhere. Third, the name must be at least the configured minimum length, which
	/// defaults to 2. For example, with a cost of 500, a player holding 400 gold fails the first
	/// check. The name "A" fails the third check when the minimum is 2.
	/// </summary>
	bool CheckCreateCondition(bool isShowMsg = false)
	{
		string costValue = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Creating_Cost").Value;
		if (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I) < int.Parse(costValue))
		{
			if (isShowMsg) MessageTips.Show(GameTools.ToLanguage("Out_of_Gold_Title"));
			return false;
		}
		if (string.IsNullOrEmpty(_guildNameInput.value) || _guildNameInput.value.IndexOf(" ") != -1)
		{
			if (isShowMsg) MessageTips.Show(GameTools.ToLanguage("GuildCreate_NameCantNull"));
			return false;
		}
		int minNameLength =TD_CommonConfigDataManage.Instance.GetIntValue("Guild_NameMin", 2);
		if (_guildNameInput.value.Length < minNameLength && _guildNameInput.value.Length > 0)
		{
			if (isShowMsg) MessageTips.Show(string.Format(GameTools.ToLanguage("GuildCreate_NameMin"), minNameLength));
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Fills both selectors. With the default arguments, create mode gets the Open type and the
	/// first trophy option.
	/// </summary>
	void SetSelectArea(DortaZo.GuildType applyType = DortaZo.GuildType.OPEN, int trophyLimit = 0)
	{
		//set option list for applyType
		List<string> applyTypeList = new List<string>();
		// The labels are added in a fixed order, and they are indexed by the position of each
		// value in Enum.GetValues.
		applyTypeList.Add(GameTools.ToLanguage("GuildChat_GuildType_Open"));
		applyTypeList.Add(GameTools.ToLanguage("GuildChat_GuildType_Invite"));
		applyTypeList.Add(GameTools.ToLanguage("GuildChat_GuildType_Close"));
		
		var guildTypes = System.Enum.GetValues(typeof(DortaZo.GuildType));
		// Finds the position of applyType within Enum.GetValues and selects that label. If no
		// value matches, the apply selector is left unset.
		for (int i = 0; i < guildTypes.Length; i++)
		{
			if ((int)(guildTypes.GetValue(i)) == (int)applyType)
			{
				_applyTypeSelectWidget.SetInfo(applyTypeList, i, true, null);
				break;
			}
		}
		
		//SetOption list for trophyLimit
		List<string> needTrophyList = new List<string>();
		string minTrophyString = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Setting_RequiredPts_Min").Value;
		string maxTrophyString = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Setting_RequiredPts_Max").Value;
		string scaleString = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Setting_RequiredPts_Scale").Value;
		int minTrophyValue, maxTrophyValue, scaleValue;
		int.TryParse(minTrophyString, out minTrophyValue);
		int.TryParse(maxTrophyString, out maxTrophyValue);
		int.TryParse(scaleString, out scaleValue);
		// Rejects the config when min equals max, when max is below the step, or when the step is
		// not positive. A step of 0 or less would otherwise make the loop below never end. On
		// rejection, the trophy selector is left unfilled.
		if (minTrophyValue == maxTrophyValue || maxTrophyValue < scaleValue || scaleValue <= 0)
		{
			Debug.LogError("[Error]Guild_CreateSettingBoard::SetSelectArea. Config value is invalid");
			return;
		}
		
		// Produces options from min to max in steps of the scale value. For example, min 0, max
		// 1000 and step 250 give "0", "250", "500", "750", "1000". The max is included only when
		// it falls exactly on a step.
		for (int i = minTrophyValue; i <= maxTrophyValue; i+=scaleValue)
		{
			string optionString = i.ToString();
			needTrophyList.Add(optionString);
		}
		int needTrophyIndex = 0;
		// A limit of 0, or a limit that matches no option, selects index 0. Matching is done by
		// string comparison against the generated options.
		if (trophyLimit != 0)
		{
			for (int i = 0; i < needTrophyList.Count; i++)
			{
				if (needTrophyList[i] == trophyLimit.ToString())
				{
					needTrophyIndex = i;
					break;
				}
			}
		}
		_needTrophySelectWidget.SetInfo(needTrophyList, needTrophyIndex, false, null);
	}
	
	/// <summary>
	/// Collects the sprite names of every guild-type portrait row, except the row whose ID config
	/// reserves as the "no guild" badge.
	/// </summary>
	List<string> GetIcons()
	{
		List<string> iconList = new List<string>();
		//get guild icon list
		int noGuildIconId = int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Badge_NoGuild").Value);
		foreach (TD_HeadPortraitData iconRow in TD_HeadPortraitDataManage.Instance.List)
		{
			if (iconRow.IconType == IconTypeName.Guild && iconRow.Id != noGuildIconId)
			{
				iconList.Add(iconRow.IconName);
			}
		}
		return iconList;
	}
	
	/// <summary>
	/// Fills the emblem grid and highlights the slot matching the player's current guild icon. The
	/// highlight is held in currentSelectIconTag, a local variable shared by every slot's click
	/// closure, so each click hides the previous tag before showing its own. In create mode the
	/// player has no icon yet, so nothing may be highlighted at first.
	/// </summary>
	void CreateSelectGuildIconArea()
	{
		string guildIconName = SingletonMonoBehaviour<GameMgr>.Instance.QueryString(DataType.GuildIcon_S);
		GameObject currentSelectIconTag = null;
		_iconList.SetItemInfo(GetIcons(), (GameObject slotItem, object data, int index)=>
		                      {
			string iconName = (string)data;
			UISprite iconSprite = slotItem.GetComponent<UISprite>();
			GameObject selectTag = slotItem.transform.FindChild("SelectTag").gameObject;
			iconSprite.spriteName = iconName;
			selectTag.SetActive(guildIconName == iconName);
			if (guildIconName == iconName)
			{
				currentSelectIconTag = selectTag;
			}
			
			UIEventListener.Get(slotItem).onClick = (go)=>
			{
				_guildIconSprite.spriteName = iconName;
				if (null != currentSelectIconTag)
				{
					currentSelectIconTag.SetActive(false);
				}
				currentSelectIconTag = selectTag;
				currentSelectIconTag.SetActive(true);
				_selectGuildIconPanel.SetActive(false);
			};
		}
		                      ,true);
		// Sizes the backdrop to the grid. For example, 5 icons per line with 80-pixel cells gives
		// a width of 400, and the height is the grid's total height.
		_selectGuildBackground.width = (int)(_iconList.MaxPerLine*_iconList.cellWidth);
		_selectGuildBackground.height = (int)_iconList.AllHeight;
	}
}
