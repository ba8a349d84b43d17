/*
 * Singleton state for the activity log board. It holds the selected view type and the selected
 * card view type, and each setter broadcasts a message so the board and views can react. The win,
 * draw and lost colours are read on demand from the "BattleLogFont" config. Donate-card logs from
 * GameMgr are grouped by day of month into three caches (all entries, Require only, Donate only).
 * Each cache has a map form and a list-of-groups form, and each list is built from its map. Close
 * drops every cache, so the next read regroups from current GameMgr data.
 */
using Summoner;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ActivityLogManager : Singleton<ActivityLogManager>
{
	/// <summary>
	/// An empty string means the colour has not been loaded yet; each colour getter calls
	/// SetColorString while its field is empty.
	/// </summary>
	private string _winColor = string.Empty;

	private string _drawColor = string.Empty;

	private string _lostColor = string.Empty;

	private ActivityLogViewType _activityLogViewType;

	private ActivityLogCardViewType _activityLogCardViewType;

	/// <summary>
	/// The key is DateTime.Day alone, so entries from the 3rd of two different months land in the
	/// same group under key 3.
	/// </summary>
	private Dictionary<int, List<DonateCardLogData>> _allDonateCardLogDataMap;

	/// <summary>
	/// Holds the same List instances as the map's values, in dictionary enumeration order; the
	/// groups are not sorted by day.
	/// </summary>
	private List<List<DonateCardLogData>> _allDonateCardLogDataList;

	private Dictionary<int, List<DonateCardLogData>> _requireCardLogDataMap;

	private List<List<DonateCardLogData>> _requireCardLogDataList;

	private Dictionary<int, List<DonateCardLogData>> _donateCardLogDataMap;

	private List<List<DonateCardLogData>> _donateCardLogDataList;

	private void SetColorString()
	{
		try
		{
			// The config value must hold at least three parts separated by ';', in win;draw;lost
			// order. Fewer parts throw an index exception, which is logged and then rethrown to
			// the getter's caller.
			string[] colors = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("BattleLogFont").Value.Split(';');
			_winColor = colors[0];
			_drawColor = colors[1];
			_lostColor = colors[2];
		}
		catch (Exception ex)
		{
			GameLog.LogError(GameLog.GameLogType.UI, "[Error]ActivityLogManager::SetColorString " + ex.ToString());
			throw;
		}
    }

	public string WinColor
	{
		get
		{
			// If the config gives an empty part, this field stays empty, so the config is read
			// again on every access.
			if (string.IsNullOrEmpty(_winColor))
			{
				SetColorString();
			}
			return _winColor;
		}
	}

	public string DrawColor
	{
		get
		{
			if (string.IsNullOrEmpty(_drawColor))
			{
				SetColorString();
			}
			return _drawColor;
		}
	}

	public string LostColor
	{
		get
		{
			if (string.IsNullOrEmpty(_lostColor))
			{
				SetColorString();
			}
			return _lostColor;
		}
	}

	public ActivityLogViewType ActivityLogViewType
	{
		get
		{
			return _activityLogViewType;
		}
		set
		{
			_activityLogViewType = value;
			// Broadcasts on every assignment, even when the value is unchanged, so setting the
			// current tab again still refreshes listeners.
			Messenger<ActivityLogViewType>.Broadcast(GameTools.ToName(MsgName.ActivityLogBoard_TabChange), _activityLogViewType);
		}
	}

	public ActivityLogCardViewType ActivityLogCardViewType
	{
		get
		{
			return _activityLogCardViewType;
		}
		set
		{
			_activityLogCardViewType = value;
			Messenger<ActivityLogCardViewType>.Broadcast(GameTools.ToName(MsgName.ActivityLogBoard_CardView_TypeChange), _activityLogCardViewType);
		}
	}

	public void Open()
	{
		UIMgr.Open(UIBoardType.ActivityLogBoard);
		// The board opens first and the donate-card log request follows. The card caches rebuild
		// only while empty or after Close.
		HttpProtocol.Send_C2SDonateCardLog();
	}

	public void Close()
	{
		UIMgr.Close(UIBoardType.ActivityLogBoard);
		// Nulling the caches makes the next getter call regroup the entries from GameMgr.
		_allDonateCardLogDataMap = null;
		_allDonateCardLogDataList = null;
		_requireCardLogDataMap = null;
		_requireCardLogDataList = null;
		_donateCardLogDataMap = null;
		_donateCardLogDataList = null;
	}

	public List<ActivityLogData> GetActivityLogDataList()
	{
		List<ActivityLogData> dataList = SingletonMonoBehaviour<GameMgr>.Instance.ActivityLogDataMap.GetDataList<ActivityLogData>();
		// Comparing data2 to data1 sorts by LastTime in descending order, so the newest entry
		// comes first.
		dataList.Sort((ActivityLogData data1, ActivityLogData data2) => data2.LastTime.CompareTo(data1.LastTime));
		return dataList;
	}

	public Dictionary<int, List<DonateCardLogData>> AllDonateCardLogDataMap
	{
		get
		{
			// An empty map counts as not built, so a read made before any log data exists is
			// retried on the next access instead of being cached.
			if (_allDonateCardLogDataMap == null || _allDonateCardLogDataMap.Count <= 0)
			{
				_allDonateCardLogDataMap = new Dictionary<int, List<DonateCardLogData>>();
				List<DonateCardLogData> dataList = SingletonMonoBehaviour<GameMgr>.Instance.DonateCardLogDataMap.GetDataList<DonateCardLogData>();
				for (int i = 0; i < dataList.Count; i++)
				{
					DonateCardLogData donateCardLogData = dataList[i];
					if (!_allDonateCardLogDataMap.ContainsKey(donateCardLogData.DateTime.Day))
					{
						_allDonateCardLogDataMap.Add(donateCardLogData.DateTime.Day, new List<DonateCardLogData>());
					}
					_allDonateCardLogDataMap[donateCardLogData.DateTime.Day].Add(donateCardLogData);
				}
			}
			return _allDonateCardLogDataMap;
		}
	}

	public List<List<DonateCardLogData>> AllDonateCardLogDataList
	{
		get
		{
			// Reading AllDonateCardLogDataMap here also builds that map if it is missing.
			if (_allDonateCardLogDataList == null || _allDonateCardLogDataList.Count <= 0)
			{
				_allDonateCardLogDataList = new List<List<DonateCardLogData>>();
				using (Dictionary<int, List<DonateCardLogData>>.Enumerator enumerator = AllDonateCardLogDataMap.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, List<DonateCardLogData>> current = enumerator.Current;
						_allDonateCardLogDataList.Add(current.Value);
					}
				}
			}
			return _allDonateCardLogDataList;
		}
	}

	public Dictionary<int, List<DonateCardLogData>> RequireCardLogDataMap
	{
		get
		{
			if (_requireCardLogDataMap == null || _requireCardLogDataMap.Count <= 0)
			{
				_requireCardLogDataMap = new Dictionary<int, List<DonateCardLogData>>();
				List<DonateCardLogData> dataList = SingletonMonoBehaviour<GameMgr>.Instance.DonateCardLogDataMap.GetDataList<DonateCardLogData>();
				for (int i = 0; i < dataList.Count; i++)
				{
					DonateCardLogData donateCardLogData = dataList[i];
					// Only Require entries go into this map; the same source list is filtered for
					// Donate in DonateCardLogDataMap.
					if (donateCardLogData.LogType == CardLogType.Require)
					{
						if (!_requireCardLogDataMap.ContainsKey(donateCardLogData.DateTime.Day))
						{
							_requireCardLogDataMap.Add(donateCardLogData.DateTime.Day, new List<DonateCardLogData>());
						}
						_requireCardLogDataMap[donateCardLogData.DateTime.Day].Add(donateCardLogData);
					}
				}
			}
			return _requireCardLogDataMap;
		}
	}

	public List<List<DonateCardLogData>> RequireCardLogDataList
	{
		get
		{
			if (_requireCardLogDataList == null || _requireCardLogDataList.Count <= 0)
			{
				_requireCardLogDataList = new List<List<DonateCardLogData>>();
				using (Dictionary<int, List<DonateCardLogData>>.Enumerator enumerator = RequireCardLogDataMap.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, List<DonateCardLogData>> current = enumerator.Current;
						_requireCardLogDataList.Add(current.Value);
					}
				}
			}
			return _requireCardLogDataList;
		}
	}

	public Dictionary<int, List<DonateCardLogData>> DonateCardLogDataMap
	{
		get
		{
			if (_donateCardLogDataMap == null || _donateCardLogDataMap.Count <= 0)
			{
				_donateCardLogDataMap = new Dictionary<int, List<DonateCardLogData>>();
				List<DonateCardLogData> dataList = SingletonMonoBehaviour<GameMgr>.Instance.DonateCardLogDataMap.GetDataList<DonateCardLogData>();
				for (int i = 0; i < dataList.Count; i++)
				{
					DonateCardLogData donateCardLogData = dataList[i];
					if (donateCardLogData.LogType == CardLogType.Donate)
					{
						if (!_donateCardLogDataMap.ContainsKey(donateCardLogData.DateTime.Day))
						{
							_donateCardLogDataMap.Add(donateCardLogData.DateTime.Day, new List<DonateCardLogData>());
						}
						_donateCardLogDataMap[donateCardLogData.DateTime.Day].Add(donateCardLogData);
					}
				}
			}
			return _donateCardLogDataMap;
		}
	}

	public List<List<DonateCardLogData>> DonateCardLogDataList
	{
		get
		{
			if (_donateCardLogDataList == null || _donateCardLogDataList.Count <= 0)
			{
				_donateCardLogDataList = new List<List<DonateCardLogData>>();
				using (Dictionary<int, List<DonateCardLogData>>.Enumerator enumerator = DonateCardLogDataMap.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, List<DonateCardLogData>> current = enumerator.Current;
						_donateCardLogDataList.Add(current.Value);
					}
				}
			}
			return _donateCardLogDataList;
		}
	}
}
