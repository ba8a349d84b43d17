/*
 * Shows a guild's detail board, which includes the guild header, a member list and action buttons
 * chosen from the player's relation to that guild. Open(ObjectData) fills the board from the given
 * data. Open(int) only prepares the widgets and requests the guild by ID over HTTP. While the
 * board is filled, it listens for guild-setting messages and refreshes its header from them.
 * Closing removes that listener and clears the stored guild data.
 */
using UnityEngine;
using System.Collections.Generic;

//成员详细信息
public class Guild_InfoBoard : MonoBehaviour
{
	//存放成员的list
	UIItemCollection_GameObject _memberList;
	
	//Guild按钮
	GameObject _mask;
	GameObject _closeBtn;
	GameObject _returnBtn;
	GameObject _messageBtn;
	GameObject _settingBtn;
	GameObject _joinBtn;
	GameObject _quitBtn;
	
	//内容展示相关
	SlotBase _guildBaseInfoSlot;
	UILabel _guildNameLabel;
	UILabel _guildNumberLabel;
	UILabel _joinBtnNameLabel;
	UIScrollView _memberScrollview;
	
	//用于存储该界面中显示的工会数据
	//查询工会返回的主体数据
	ObjectData _guildData;
	
	#region static function
	static Guild_InfoBoard _infoBoard;
	public static void Open(int guildID)
	{
		if (null == _infoBoard)
		{
			_infoBoard = UIMgr.Open(UIBoardType.Guild_InfoBoard).gameObject.AddComponent<Guild_InfoBoard>();
		}
		// This path only finds the widgets and hides the buttons. The board's content is set only
		// when SetInfo runs with guild data.
		_infoBoard.InitObject();
		HttpProtocol.C2SGuildIDSearch(guildID);
	}
	public static void Open(ObjectData guildData)
	{
		// Null data is ignored, and the board is not opened.
		if (null == guildData)
		{
			return;
		}
		if (null == _infoBoard)
		{
			_infoBoard = UIMgr.Open(UIBoardType.Guild_InfoBoard).gameObject.AddComponent<Guild_InfoBoard>();
		}
		_infoBoard.SetInfo(guildData);
	 }

	public static void Close()
	{
		if (null != _infoBoard)
		{
			_infoBoard.CloseEvent();
		}
	}

	void CloseEvent(GameObject go = null)
	{
		// The removal pairs with the AddListener in SetInfo, so that a closed board stops
		// receiving guild-setting updates.
		Summoner.Messenger<ObjectData>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_Setting), RefreshSearchResult);
		UIMgr.Close(UIBoardType.Guild_InfoBoard);
		_guildData = null;
	}
	#endregion

	/// <summary>
	/// InitObject must run before the other steps, because they use the widgets it finds. The
	/// listener is registered last, after the first refresh.
	/// </summary>
	void SetInfo(ObjectData guildData)
	{
		_guildData = guildData;
		InitObject();
		SetBtnDisplay();
		SetBtnEvent();
		RefreshSearchResult(guildData);
		RefreshMemberList();
		Summoner.Messenger<ObjectData>.AddListener(GameTools.ToName(MsgName.GuildMgr_Setting), RefreshSearchResult);
	}

	void InitObject()
	{
		Transform transBoard = transform;
		_memberList = GameTools.FindChildComponent<UIItemCollection_GameObject>(transBoard, "Root/MemberListArea/MemberCollection");
		_guildBaseInfoSlot = GameTools.FindChildComponent<SlotBase>(transBoard, "Root/InfoArea");
		_guildNameLabel = GameTools.FindChildComponent<UILabel>(transBoard, "Root/InfoArea/GuildNameLabel");
		_guildNumberLabel = GameTools.FindChildComponent<UILabel>(transBoard, "Root/InfoArea/DescInfoArea/GuildEmblemIconArea/GuildNumberLabel");

		_joinBtnNameLabel = GameTools.FindChildComponent<UILabel>(transBoard, "Root/BtnArea/JoinBtn/JoinBtnNameLabel");
		_memberScrollview = GameTools.FindChildComponent<UIScrollView>(transBoard,"Root/MemberListArea");
		_closeBtn = transBoard.FindChild("Root/CloseBtn").gameObject;
		_mask = transBoard.FindChild("Mask").gameObject;
		_returnBtn = transBoard.FindChild("Root/ReturnBtn").gameObject;

		_messageBtn = transBoard.FindChild("Root/BtnArea/MessageBtn").gameObject;
		_settingBtn = transBoard.FindChild("Root/BtnArea/SettingBtn").gameObject;
		_joinBtn = transBoard.FindChild("Root/BtnArea/JoinBtn").gameObject;
		_quitBtn = transBoard.FindChild("Root/BtnArea/QuitBtn").gameObject;

		// Every action button starts hidden. SetBtnDisplay then shows only those the player may
		// use.
		_returnBtn.SetActive(false);
		_messageBtn.SetActive(false);
		_settingBtn.SetActive(false);
		_joinBtn.SetActive(false);
		_quitBtn.SetActive(false);
	}

	void RefreshSearchResult(ObjectData guildData)
	{
		_guildNameLabel.text = GameTools.QueryString(guildData, DisplayType.GuildName_S);
		_guildBaseInfoSlot.SetInfo(guildData);
	}
	
	//buttons event
	void SetBtnEvent()
	{
		UIEventListener.Get(_mask).onClick = CloseEvent;
		UIEventListener.Get(_closeBtn).onClick = CloseEvent;
		UIEventListener.Get(_returnBtn).onClick = CloseEvent;

		UIEventListener.Get(_settingBtn).onClick = (go) =>
		{
			Guild_CreateSettingBoard.Open();
		};
		UIEventListener.Get(_messageBtn).onClick = (go) =>
		{
			Guild_SendMailBoard.Open();
		};
		UIEventListener.Get(_quitBtn).onClick = (go) =>
		{
			// Leaving asks for confirmation first. GuildManager.Quit is passed as the confirm
			// callback.
			MessageBoard.Push(GameTools.ToLanguage("GuildContext_Leave"), string.Empty, string.Empty, string.Empty, SingletonObserver<GuildManager>.Instance.Quit, null, true);
		};
		UIEventListener.Get(_joinBtn).onClick = (go) =>
		{
			// Joining is requested only when the player's trophies are at least the guild's limit.
			// Otherwise a tip is shown.
			ObjectData guildData = _guildData;
			int playerTrophy = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Trophy_I);
			int trophyLimit = GameTools.QueryInt(guildData, DisplayType.TrophyLimit);
			int guildID = GameTools.QueryInt(guildData, DisplayType.GuildID);
			if (playerTrophy >= trophyLimit)
			{
				SingletonObserver<GuildManager>.Instance.TryToJoinGuild(guildID);
			}
			else
			{
				MessageTips.Show(GameTools.ToLanguage("NotEnoughTrophy"));
			}
		};
	}
	
	void SetBtnDisplay()
	{
		DortaZo.GuildType joinBtnType = JoinBtnCanShow();
		// The Join button is hidden when JoinBtnCanShow returns CLOSE. An OPEN guild labels the
		// button "Join", and any other type labels it "Apply".
		_joinBtn.SetActive(!(DortaZo.GuildType.CLOSE == joinBtnType));
		_joinBtnNameLabel.text = ( DortaZo.GuildType.OPEN == joinBtnType )? GameTools.ToLanguage("GuildInfo_Join") : GameTools.ToLanguage("GuildInfo_Apply");
		
		_messageBtn.SetActive(MessageBtnCanShow());
		_settingBtn.SetActive(SettingBtnCanShow());
		// The Quit button shows only when the displayed guild is the player's own guild.
		_quitBtn.SetActive(null != GetSelfPermissionData());
	}
	
	bool SettingBtnCanShow()
	{
		TD_GuildData selfPermission = GetSelfPermissionData();
		// A permission flag counts as granted only when it equals exactly 1.
		if (null == selfPermission || 1 != selfPermission.CanChangeSetting)
		{
			return false;
		}
		return true;
	}
	
	bool MessageBtnCanShow()
	{
		TD_GuildData selfPermission = GetSelfPermissionData();
		if (null == selfPermission || 1 != selfPermission.CanSendMail)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Returns null unless the player belongs to a guild, with an ID above 0, that is the guild
	/// being displayed. Otherwise it looks up the permission row for the player's member level.
	/// </summary>
	TD_GuildData GetSelfPermissionData()
	{
		int curGuildID = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I);
		if (0 >= curGuildID || curGuildID != GameTools.QueryInt(_guildData,  DisplayType.GuildID))
		{
			return null;
		}
		TD_GuildData selfPermission = TD_GuildDataManage.Instance.GetTD_GuildData(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildMemberLv));
		return selfPermission;
	}
	
	/// <summary>
	/// Returns CLOSE, which hides Join, when the player already has a guild or is below the
	/// configured unlock level. Otherwise it returns the displayed guild's own type.
	/// </summary>
	DortaZo.GuildType JoinBtnCanShow()
	{
		DortaZo.GuildType reValue = DortaZo.GuildType.CLOSE;
		//show joinbtn if I do not have guildID
		if (0 != SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I))
		{
			return reValue;
		}
		//and player level > limit
		int levelLimit = int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Unlock_PlayerLv").Value);
		
		if (SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Level_I) < levelLimit)
		{
			return reValue;
		}
		else
		{
			reValue = (DortaZo.GuildType)GameTools.QueryInt(_guildData, DisplayType.GuildType);
		}
		return reValue;
	}
	
	void RefreshMemberList()
	{
		List<ObjectData> testMemberList = _guildData.QueryList<ObjectData>(GameTools.ToName(DisplayType.ObjectData_List));
		_memberList.SetItemInfo(testMemberList, (GameObject slotObj, object data, int index)=>
		                        {
			MemberItem mItem = slotObj.GetComponent<MemberItem>();
			ObjectData oData = data as ObjectData;
			// The member's displayed position is 1-based, so the first member shows as 1.
			mItem.SetInfo(oData, index+1);
			UIEventListener.Get(slotObj).onClick = (go) =>
			{
				DebugXL.Log(" on click " + index + " || PID = " + mItem.playerID + " || " +  GameTools.QueryInt(oData, DisplayType.PID));
                SingletonObserver<GuildManager>.Instance.selectedPlayerID = mItem.playerID;
                // If the profile board is already open, it is closed and reopened before Show
                // loads the clicked player.
                if (UIMgr.IsOpen(UIBoardType.PlayerProfileBoard))
                {
                    UIMgr.Close(UIBoardType.PlayerProfileBoard);
                    UIMgr.Open(UIBoardType.PlayerProfileBoard);
                }
                PlayerProfileBoard.Show(mItem.playerID);
			};
		}
		                        ,true);
		_memberScrollview.ResetPosition();
		_guildNumberLabel.text = "";
	}
}
