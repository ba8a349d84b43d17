/*
 * Lists recommended guilds from GuildManager and offers create, search, refresh and close actions.
 * It redraws the list whenever a recommendation message arrives.
 */
using UnityEngine;
using System.Collections.Generic;

//Recommand Guild list
public class Guild_RecommandBoard : MonoBehaviour
{
	//Guild按钮
	GameObject _createGuildBtn;
	GameObject _searchBtn;
	GameObject _refreshBtn;
	GameObject _closeBtn;
	GameObject _commingSoonMask;
	
	UIItemCollection_GameObject _guildList;
	UIScrollView _guildListView;

	#region static function
	static Guild_RecommandBoard _recommandBoard;
	public static void Open()
	{
		if (null == _recommandBoard)
		{
			_recommandBoard = UIMgr.Open(UIBoardType.Guild_RecommandBoard).gameObject.AddComponent<Guild_RecommandBoard>();
			// A refresh of the recommendations is requested only when the board is first created.
			// Later opens reuse the cached list.
			SingletonObserver<GuildManager>.Instance.TryRefreshRecommendList();
		}
		_recommandBoard.SetInfo();
	}
	
	public static void Close()
	{
		if (null != _recommandBoard)
		{
			_recommandBoard.CloseEvent();
		}
	}
	void CloseEvent(GameObject go = null)
	{
		UIMgr.Close(UIBoardType.Guild_RecommandBoard);
	}
	#endregion
	
	void SetInfo()
	{
		InitObject();

		// The "coming soon" mask covers the board while GuildManager reports the player's level as
		// insufficient.
		_commingSoonMask.SetActive(!SingletonObserver<GuildManager>.Instance.levelEnough);
		RefreshGuildList();
		SetBtnEvent();
		// This listener is added on each SetInfo and removed in OnDestroy.
		Summoner.Messenger.AddListener(GameTools.ToName(MsgName.GuildMgr_Recommand), RefreshGuildList);
	}
	void OnDestroy()
	{
		Debug.Log("Guild_RecommandBoard OnDestroy() ~~~");
		Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.GuildMgr_Recommand), RefreshGuildList);
		Debug.Log("Guild_RecommandBoard OnDestroy() ~~~");
	}

	void InitObject()
	{
		Transform transBoard = transform;
		_guildList = GameTools.FindChildComponent<UIItemCollection_GameObject>(transBoard, "Root/GuildListArea/GuildListItemCollection");
		_guildListView = GameTools.FindChildComponent<UIScrollView>(transBoard, "Root/GuildListArea");
		
		_closeBtn = transform.FindChild("Root/CloseArea/CloseBtn").gameObject;
		_createGuildBtn = transform.FindChild("Root/CreateArea/CreateBtn").gameObject;
		_searchBtn = transform.FindChild("Root/TopArea/SearchBtn").gameObject;
		_refreshBtn = transform.FindChild("Root/TopArea/RefreshBtn").gameObject;
		_commingSoonMask = transform.FindChild("Root/ComingSoonMask").gameObject;
	}
	
	//buttons event
	void SetBtnEvent()
	{
		//Create button
		UIEventListener.Get(_createGuildBtn).onClick = (go) =>
		{
			Guild_CreateSettingBoard.Open();
		};
		
		//Seach button - open search dialog
		UIEventListener.Get(_searchBtn).onClick = (go) =>
		{
			Guild_SearchBoard.Open();
		};
		
		//CloseBtn
		UIEventListener.Get(_closeBtn).onClick = (go) => {
			CloseEvent();
			// Closing this board also closes GuildManager.
			SingletonObserver<GuildManager>.Instance.Close();
		};
		
		//Refresh btn
		UIEventListener.Get(_refreshBtn).onClick = (go) =>
		{
			HttpProtocol.Send_C2SGuildRecommendList(false);
		};
	}
	
	void RefreshGuildList()
	{
		List<ObjectData> guildList = SingletonObserver<GuildManager>.Instance.GuildRecommandList;
		_guildList.SetItemInfo(guildList, (GameObject slotObj, object data, int index)=>
		                       {
			SlotBase guildSlot = slotObj.GetComponent<SlotBase>();
			ObjectData oData = data as ObjectData;
			guildSlot.SetInfo(oData);
			UIEventListener.Get(slotObj).onClick = (go) =>
			{
				//open detail dialog
				HttpProtocol.C2SGuildIDSearch(GameTools.QueryInt(oData, DisplayType.GuildID));
			};
		}
		                       , true);
		// Scrolls back to the top after each redraw.
		_guildListView.ResetPosition();
	}
}
