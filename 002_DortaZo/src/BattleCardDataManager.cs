/*
 * Keeps the client-side card state for a battle: the four hand slots, the queue of remaining card
 * IDs, energy and the match clock. Open resets the state and opens the board off-screen; Show
 * brings it on screen and fills the slots after 0.2 s. Playing a card goes DropCard (raycast,
 * energy check, BattleManager.PutCard, overtime timer), then DropCardResult (deduct energy, empty
 * the slot, append the card to the back of the queue, record LastCardData), then the
 * NextCardCountDown coroutine, which refills empty slots. A Mirroring card acts as LastCardData
 * and costs one more. UpdateEnergy, UpdateTime and UpdateClickDropEvent are public per-frame steps
 * that outside code must call; all results are published through Messenger broadcasts.
 */
using static GameLog;
using DortaZo;
using Summoner;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleCardDataManager : SingletonMonoBehaviour<BattleCardDataManager>
{
	private int NextCardCountDownMax
	{
		get
		{
			// Seconds between slot refills: 1 in the normal phase and 2 in every other phase.
			return (this.TimeAreaType != GameTimePartType.GAME_TIMEPART_NORMAL) ? 2 : 1;
		}
	}

	/// <summary>
	/// A value of 0 (never filled) or -1 (card played) both mark a slot as empty, since every check
	/// tests for &lt;= 0.
	/// </summary>
	public int[] SlotCardIDs { get; private set; }

	public float EnergyValue
	{
		get
		{
			return this._energyValue;
		}
	}

	public float BarValue
	{
		get
		{
			// Whole energy plus the fraction toward the next point. For example, energy 3,
			// _powerIncTime 3.08 and 1.54 s since _lastTime give 3.5. The value is not capped
			// here.
			return this.EnergyValue + (UnityEngine.Time.time - this._lastTime) / this._powerIncTime;
		}
	}

	public TD_CardsData LastCardData { get; private set; }

	public int DropCardCount { get; private set; }

	public float Time { get; private set; }

	public GameTimePartType TimeAreaType
	{
		get
		{
			return this._timeAreaType;
		}
		set
		{
			// Each assignment, even of the same phase, switches the music and broadcasts
			// Tips_TimeAreaTypeChange; Open writes the field directly to skip both.
			this._timeAreaType = value;
			switch (this._timeAreaType)
			{
			case GameTimePartType.GAME_TIMEPART_DIE_AT_ONCE:
				BGMManager.PlayBGM("BGM_Battle_SuddenDeath", true, true);
				break;
			case GameTimePartType.GAME_TIMEPART_DOUBLE_POWER:
				BGMManager.PlayBGM("BGM_Battle_LatsMinute", true, false);
				break;
			case GameTimePartType.GAME_TIMEPART_GAMEOVER:
				BGMManager.StopBGM(true);
				break;
			}
			Messenger<TimerType>.Broadcast(GameTools.ToName(MsgName.BattleCardManager_Timer), TimerType.Tips_TimeAreaTypeChange);
		}
	}

	private List<int> BattleCardIDList
	{
		get
		{
			// The deck is fetched again whenever the queue is null or empty, including when every
			// remaining card sits in a slot.
			if (this._battleCardIDList == null || this._battleCardIDList.Count <= 0)
			{
				this._battleCardIDList = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().Cards;
			}
			return this._battleCardIDList;
		}
	}

	public void Open()
	{
		GameLog.Log(GameLogType.Log, "BattleCardDataManager Open()~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~ T=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fffff"));
		this.LastCardData = null;
		this._battleCardIDList = null;
		this.DropCardCount = 0;
		// All four slots start at 0, which means empty.
		this.SlotCardIDs = new int[4];
		this._lastTime = UnityEngine.Time.time;
		this._mousOperateType = BattleCardDataManager.MousOperateType.None;
		this._timeAreaType = GameTimePartType.GAME_TIMEPART_NORMAL;
		DragObjectManager.InitDragObjectManager(this.BattleCardIDList);
		this._board = UIMgr.Open<BattleUIBoard>(UIBoardType.BattleUIBoard);
		// The board is parked at a huge offset rather than hidden, until Show moves it back to
		// zero.
		this._board.transform.localPosition = Vector3.one * 9.223372E+18f;
	}

	public void Show()
	{
		if (this._board == null)
		{
			return;
		}
		this._board.transform.localPosition = Vector3.zero;
		this._board.Init();
		// This is invoked by name string, so renaming InitStartCardInfo silently breaks the
		// initial deal.
		base.Invoke("InitStartCardInfo", 0.2f);
	}

	public void Close()
	{
		UIMgr.Close(UIBoardType.BattleUIBoard);
		DragObjectManager.CloseAndDestroyDragAll();
		this.DropCardCount = 0;
		if (null != SingletonMonoBehaviour<BattleCardDataManager>.Instance.gameObject)
		{
			UnityEngine.Object.Destroy(SingletonMonoBehaviour<BattleCardDataManager>.Instance.gameObject);
		}
	}

	public void InitStartCardInfo()
	{
		for (int i = 0; i < 4; i++)
		{
			// Draws the front of the queue into each empty slot, from slot 0 to 3.
			this.CardGoOn(i);
		}
	}

	private void CardGoOn(int slotIndex)
	{
		// Out-of-range or occupied slots are left unchanged, so repeated calls never overwrite a
		// card.
		if (slotIndex < 0 || slotIndex > 3 || this.BattleCardIDList.Count <= 0 || this.SlotCardIDs[slotIndex] > 0)
		{
			return;
		}
		this.SlotCardIDs[slotIndex] = this.BattleCardIDList[0];
		this.BattleCardIDList.RemoveAt(0);
		Messenger<int>.Broadcast(GameTools.ToName(MsgName.BattleCardDataManager_CardGoOn), slotIndex);
	}

	private TD_CardsData GetCardData(int index)
	{
		if (index < 0 || index >= 4)
		{
			return null;
		}
		int cardID = this.SlotCardIDs[index];
		if (cardID <= 0)
		{
			return null;
		}
		return TD_CardsDataManage.Instance.GetTD_CardsData(cardID);
	}

	public bool GetCardData(int slotIndex, out TD_CardsData cardData)
	{
		// Returns true only for a Mirroring card, which is swapped for LastCardData when one
		// exists. Normal cards return false even though cardData is filled.
		cardData = this.GetCardData(slotIndex);
		if (slotIndex < 0 || cardData == null)
		{
			return false;
		}
		if (cardData.CardType == (int)CardType.Mirroring)
		{
			cardData = ((this.LastCardData != null) ? this.LastCardData : cardData);
			return true;
		}
		return false;
	}

	public bool GetNextCardData(out TD_CardsData cardData, bool getRealData = false)
	{
		// Peeks at the front of the queue without removing it. With getRealData, the raw card is
		// kept and the result only reports whether it is Mirroring; an empty queue gives false and
		// null.
		cardData = null;
		if (this.BattleCardIDList.Count > 0)
		{
			cardData = TD_CardsDataManage.Instance.GetTD_CardsData(this.BattleCardIDList[0]);
			if (getRealData)
			{
				return cardData.CardType == (int)CardType.Mirroring;
			}
		}
		else
		{
			return false;
		}
		if (cardData.CardType == (int)CardType.Mirroring)
		{
			cardData = ((this.LastCardData != null) ? this.LastCardData : cardData);
			return true;
		}
		return false;
	}

	public static int GetCardCost(bool _isMirroring, TD_CardsData cardData)
	{
		if (cardData == null)
		{
			return 0;
		}
		if (_isMirroring)
		{
			// A mirrored card costs the copied card's cost plus one (a copied cost of 4 gives 5);
			// copying another Mirroring card costs 0.
			return (cardData.CardType != (int)CardType.Mirroring) ? (cardData.Cost + 1) : 0;
		}
		return cardData.Cost;
	}

	public bool DropCard(Transform nguiSlotTransform, int slotIndex)
	{
		bool dropSucceed = false;
		// dropSucceed is read right after this call, so it reflects the callback only if
		// RayMapHitEvent invokes it before returning.
		GameTools.RayMapHitEvent(nguiSlotTransform, this.GetRealCardData(slotIndex), BattleMask.Instance.Index, delegate(Vector3 pos)
		{
			dropSucceed = this.DropCard(slotIndex, pos);
		}, null);
		return dropSucceed;
	}

	public bool DropCard(Vector3 screenPos, int slotIndex)
	{
		bool dropSucceed = false;
		GameTools.RayMapHitEvent(screenPos, this.GetRealCardData(slotIndex), BattleMask.Instance.Index, delegate(Vector3 pos)
		{
			dropSucceed = this.DropCard(slotIndex, pos);
		}, null);
		return dropSucceed;
	}

	public bool DropCard(int slotIndex, Vector3 pos)
	{
		// Only the lower bound is checked; callers must pass a slot index from 0 to 3.
		if (slotIndex < 0)
		{
			return false;
		}
		int cardId = this.SlotCardIDs[slotIndex];
		int cost = this.GetCardCost(slotIndex);
		// Energy is only compared here; it is deducted later in DropCardResult, once the play is
		// confirmed.
		if ((float)cost > this.EnergyValue)
		{
			MessageTips.Show(GameTools.ToLanguage("GENERAL_BATTLE_EVENT_HAVENT_ENOUGH_MANA"));
			this.ResetCard(slotIndex);
			this.ClearSelect();
			GameTools.PlayCommonConfigSound("Sound_UI_Battle_CardFailed");
			return false;
		}
		SingletonMonoBehaviour<BattleManager>.Instance.PutCard(cardId, pos, slotIndex);
		this.ClearSelect();
		this.DropCardCount++;
		Messenger.Broadcast(GameTools.ToName(MsgName.BattleCardDataManager_DropCard));
		GameTools.PlayCommonConfigSound("Sound_UI_Battle_CardPlayed");
		// A per-slot timer restores the card if no DropCardResult arrives within DropCardOvertime;
		// DropCardResult removes it by the same name.
		NewTimer.Timer.RefreshTimer(BattleCardDataManager.cardOvertimeTimerName + slotIndex, Config.Instance.DropCardOvertime, null, delegate
		{
			this.ResetCard(slotIndex);
		});
		return true;
	}

	private void ResetCard(int index)
	{
		Messenger<int>.Broadcast(GameTools.ToName(MsgName.BattleCardDataManager_RestoreCard), index);
	}

	public void DropCardResult(int cardID, bool isSucceed, int index)
	{
		NewTimer.Timer.RemoveTimer(BattleCardDataManager.cardOvertimeTimerName + index);
		if (!isSucceed)
		{
			this.ResetCard(index);
			return;
		}
		// This must run before the slot is cleared to -1, because the cost is read from the slot's
		// card ID, and before SetLastCardData, so a Mirroring card is charged against the previous
		// card.
		this.DeductEnergyValue(index);
		this.SlotCardIDs[index] = -1;
		// The played card goes to the back of the queue, so the deck cycles.
		this.BattleCardIDList.Add(cardID);
		this.SetLastCardData(cardID);
		if (!this.NextCardCoundDownRunning)
		{
			// The running flag keeps a single coroutine; plays during a countdown are refilled by
			// the loop already running.
			base.StartCoroutine("NextCardCountDown");
		}
	}

	/// <summary>
	/// Returns the first empty slot index, or -1 when all four hold cards.
	/// </summary>
	private int IsUnoccupiedSlot()
	{
		for (int i = 0; i < this.SlotCardIDs.Length; i++)
		{
			if (this.SlotCardIDs[i] <= 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// NextCardReady starts true, so the first empty slot is refilled at once and the countdown
	/// then recharges. For example, playing slot 2 refills it immediately; if slot 0 is played
	/// during the 1 s countdown, the loop finds it after the countdown, sets ready, and fills it on
	/// the next pass. When no slot is empty the loop exits with ready still true.
	/// </summary>
	private IEnumerator NextCardCountDown()
	{
		this.NextCardCoundDownRunning = true;
		int index = this.IsUnoccupiedSlot();
		while (index >= 0)
		{
			if (this.NextCardReady)
			{
				this.CardGoOn(index);
			}
			this.NextCardReady = false;
			float time = 0f;
			while (time < this.NextCardCountDownMax)
			{
				time += UnityEngine.Time.deltaTime;
				// Whole seconds shown are (int)(max + 1 - time): with max 1 and time 0.3 this is
				// 1, and the bar value is 0.7.
				int second = (int)(this.NextCardCountDownMax + 1 - time);
				float value = Mathf.Clamp01(1f - time / this.NextCardCountDownMax);
				Messenger<int, float>.Broadcast(GameTools.ToName(MsgName.BattleCardDataManager_NextCardCountDown), second, value);
				yield return 0;
			}
			index = this.IsUnoccupiedSlot();
			this.NextCardReady = true;
			yield return 0;
		}
		this.NextCardCoundDownRunning = false;
		yield return 0;
	}

	public void UpdateClickDropEvent()
	{
		// Handles mouse input only in Click mode while the battle is not paused; Drag mode is
		// handled elsewhere.
		if (SingletonMonoBehaviour<BattleManager>.Instance.Pause || this._mousOperateType != BattleCardDataManager.MousOperateType.Click)
		{
			return;
		}
		if (Input.GetKeyUp(KeyCode.Mouse0))
		{
			int index;
			TD_CardsData cData;
			// A true result can still carry null data: for an empty slot, or for a Mirroring card
			// when no card has been played yet.
			if (!this.GetSelectCardData(out index, out cData) || cData == null)
			{
				MessageTips.Show(GameTools.ToLanguage("GENERAL_BATTLE_EVENT_CHOOSE_ONE_CARD"));
				return;
			}
			if (this.CanSafetyRange())
			{
				this.DropCard(Input.mousePosition, index);
				this.ClearSelect();
			}
			// The drag preview is cleared on release whether or not the drop was inside the battle
			// area.
			DragObjectManager.Clear(cData.CardID);
		}
		else if (Input.GetKey(KeyCode.Mouse0))
		{
			if (this.CanSafetyRange())
			{
				this.SyncModelPos(this.GetOneSelectSlotIndex(), Input.mousePosition);
			}
			else
			{
				TD_CardsData cData2;
				int cardID;
				if (this.GetSelectCardData(out cardID, out cData2) && cData2 != null)
				{
					DragObjectManager.Clear(cData2.CardID);
				}
			}
		}
	}

	private bool CanSafetyRange()
	{
		Vector3 vector = GameTools.RayHitBattlePoint();
		// The drop is accepted only when the ray hit lies strictly inside x 0–36 and z 0–64.
		return vector.x > 0f && vector.x < 36f && vector.z > 0f && vector.z < 64f;
	}

	public void SyncModelPos(int index, Transform nguiTransform)
	{
		this.SyncModelPos(index, GameTools.NGUIPosToScreenPos(nguiTransform.position));
	}

	public void SyncModelPos(int index, Vector3 screenPos)
	{
		TD_CardsData tdData = this.GetRealCardData(index);
		if (tdData == null)
		{
			return;
		}
		GameTools.RayMapHitEvent(screenPos, tdData, BattleMask.Instance.Index, delegate(Vector3 pos)
		{
			DragObjectManager.Move(tdData.CardID, pos);
		}, null);
	}

	public void AddEnergyValue(float energy)
	{
		this._energyValue += energy;
	}

	public void InitEnergyValue(int currentEnergy, float PowerIncTime)
	{
		// PowerIncTime arrives in milliseconds and becomes seconds per point, lengthened by 10%;
		// for example, 2800 gives 3.08 s.
		this._powerIncTime = PowerIncTime * 0.001f * 1.1f;
		this._energyValue = (float)currentEnergy;
	}

	public void RefreshPowerIncTime(float PowerIncTime)
	{
		this._powerIncTime = PowerIncTime * 0.001f * 1.1f;
		this.TimeAreaType = GameTimePartType.GAME_TIMEPART_DOUBLE_POWER;
	}

	public void RefreshEnergyValue(float serverEnergyValue)
	{
		// The server value is split: the whole part becomes energy, and the fraction backdates
		// _lastTime so BarValue continues smoothly. For example, 4.5 with 3.08 s per point gives
		// energy 4 and _lastTime set 1.54 s earlier.
		this._energyValue = (float)((int)serverEnergyValue);
		this._lastTime = UnityEngine.Time.time - serverEnergyValue % 1f * this._powerIncTime;
	}

	private void DeductEnergyValue(int index)
	{
		int cardCost = this.GetCardCost(index);
		this._energyValue -= (float)cardCost;
	}

	public void UpdateEnergy()
	{
		// Adds one point per interval, capped at 10. _lastTime is reset to now rather than
		// advanced, so any overshoot past the interval is dropped. BarValue is broadcast on every
		// call.
		if (UnityEngine.Time.time - this._lastTime >= this._powerIncTime)
		{
			this._lastTime = UnityEngine.Time.time;
			if (this.EnergyValue >= 10f)
			{
				this._energyValue = 10f;
			}
			else
			{
				this._energyValue += 1f;
			}
		}
		Messenger<float>.Broadcast(GameTools.ToName(MsgName.BattleBoard_EnerayValueChange), this.BarValue);
	}

	private void SetLastCardData(int cardID)
	{
		TD_CardsData tdCardsData = TD_CardsDataManage.Instance.GetTD_CardsData(cardID);
		// Mirroring cards are never recorded, so a mirror always copies the last non-mirror card.
		if (tdCardsData != null && tdCardsData.CardType != (int)CardType.Mirroring)
		{
			this.LastCardData = tdCardsData;
			Messenger.Broadcast(GameTools.ToName(MsgName.BattleCardDataManager_LastCardChange));
		}
	}

	private void SelectCostChange()
	{
		// Sums the cost of every selected slot, updates the map mask, and broadcasts the total.
		int cost = 0;
		using (List<int>.Enumerator enumerator = this._selectCardSlotIndex.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int slotIndex = enumerator.Current;
				cost += this.GetCardCost(slotIndex);
			}
		}
		BattleMask.Instance.ShowMask(this.CanShowMask());
		Messenger<int>.Broadcast(GameTools.ToName(MsgName.BattleCardDataManager_SlotCardChange), cost);
	}

	private bool CanShowMask()
	{
		if (this._selectCardSlotIndex == null || this._selectCardSlotIndex.Count <= 0)
		{
			return false;
		}
		using (List<int>.Enumerator enumerator = this._selectCardSlotIndex.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int index = enumerator.Current;
				int cardID = this.GetCardID(index);
				TD_CardsData cData = TD_CardsDataManage.Instance.GetTD_CardsData(cardID);
				if (this.CanShowMask(cData))
				{
					return true;
				}
			}
		}
		return false;
	}

	private bool CanShowMask(TD_CardsData cData)
	{
		if (cData == null)
		{
			return false;
		}
		CardType cardType = (CardType)cData.CardType;
		// The mask is shown for Card types, and for a Mirroring card whose last card has type
		// value 1.
		return cardType == CardType.Card || (cardType == CardType.Mirroring && this.LastCardData != null && this.LastCardData.CardType == 1);
	}

	private int GetCardCost(int slotIndex)
	{
		int cardID = this.GetCardID(slotIndex);
		TD_CardsData tdCardsData = TD_CardsDataManage.Instance.GetTD_CardsData(cardID);
		if (tdCardsData == null)
		{
			return 0;
		}
		CardType cardType = (CardType)tdCardsData.CardType;
		// A Mirroring card with no last card falls through to cost 0, as does any type other than
		// Card or Skill.
		if (cardType == CardType.Mirroring && this.LastCardData != null)
		{
			return this.LastCardData.Cost + 1;
		}
		if (cardType == CardType.Card || cardType == CardType.Skill)
		{
			return tdCardsData.Cost;
		}
		return 0;
	}

	public void SelectDragCardSlot(int slotIndex)
	{
		// Entering Drag mode drops any click selection; drag mode can select several slots,
		// without duplicates.
		if (this._mousOperateType != BattleCardDataManager.MousOperateType.Drag)
		{
			this._mousOperateType = BattleCardDataManager.MousOperateType.Drag;
			this._selectCardSlotIndex.Clear();
		}
		if (!this._selectCardSlotIndex.Contains(slotIndex))
		{
			this._selectCardSlotIndex.Add(slotIndex);
		}
		this.SelectCostChange();
	}

	public void UnselectDragCardSlot(int slotIndex)
	{
		this._selectCardSlotIndex.Remove(slotIndex);
		this.SelectCostChange();
	}

	public void OnClickCardSlot(int slotIndex)
	{
		// A click always leaves exactly one selected slot.
		this._mousOperateType = BattleCardDataManager.MousOperateType.Click;
		this._selectCardSlotIndex.Clear();
		this._selectCardSlotIndex.Add(slotIndex);
		this.SelectCostChange();
		GameTools.PlayCommonConfigSound("Sound_UI_Card_Clicked");
	}

	private void ClearSelect()
	{
		this._selectCardSlotIndex.Clear();
		this.SelectCostChange();
	}

	public bool IsSelect(int slotIndex)
	{
		return this._selectCardSlotIndex.Contains(slotIndex);
	}

	private int GetOneSelectSlotIndex()
	{
		if (this._selectCardSlotIndex.Count > 0)
		{
			// The earliest selected slot stands for the whole selection.
			return this._selectCardSlotIndex[0];
		}
		return -1;
	}

	public bool GetSelectCardData(out int index, out TD_CardsData cData)
	{
		cData = null;
		index = this.GetOneSelectSlotIndex();
		if (index >= 0)
		{
			cData = this.GetRealCardData(index);
			return true;
		}
		return false;
	}

	public TD_CardsData GetRealCardData(int index)
	{
		TD_CardsData tdCardsData = TD_CardsDataManage.Instance.GetTD_CardsData(this.GetCardID(index));
		if (tdCardsData == null)
		{
			return null;
		}
		if (tdCardsData.CardType == (int)CardType.Mirroring)
		{
			// A Mirroring card resolves to LastCardData, which is null before any non-mirror card
			// has been played.
			tdCardsData = this.LastCardData;
		}
		return tdCardsData;
	}

	public int GetCardID(int index)
	{
		// Returns -1 before Open or for an out-of-range index; TD_CardsDataManage then gets -1 as
		// the ID.
		if (this.SlotCardIDs == null || index < 0 || index >= this.SlotCardIDs.Length)
		{
			return -1;
		}
		return this.SlotCardIDs[index];
	}

	public List<string> GetTimeAreaInfo()
	{
		List<string> list = new List<string>();
		switch (this.TimeAreaType)
		{
		case GameTimePartType.GAME_TIMEPART_NORMAL:
			break;
		case GameTimePartType.GAME_TIMEPART_DOUBLE_POWER:
			// The remaining time is snapped to the nearest configured countdown mark before it is
			// shown.
			list.Add((int)this.GetDoubleTimer(this.Time) + LocalizationManager.GENERAL_BATTLE_EVENT_COUNTDOWN);
			list.Add(LocalizationManager.GENERAL_BATTLE_EVENT_MANA_REGEN_DOUBLED);
			break;
		case GameTimePartType.GAME_TIMEPART_DIE_AT_ONCE:
			list.Add(LocalizationManager.GENERAL_BATTLE_EVENT_SUDDEN_DEATH);
			list.Add((int)this.Time + LocalizationManager.GENERAL_BATTLE_EVENT_EXTRA_TIME);
			break;
		case GameTimePartType.GAME_TIMEPART_GAMEOVER:
			list.Add(LocalizationManager.GENERAL_BATTLE_EVENT_MATCH_OVER);
			break;
		default:
			return list;
		}
		return list;
	}

	private float GetDoubleTimer(float timer)
	{
		TD_CommonConfigData configData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Battle_CountDown_Time");
		if (configData == null)
		{
			UnityEngine.Debug.LogError(string.Format("[Error]{0}::GetTimer(). Config is not exist!  ID = Battle_CountDown_Time", base.GetType()));
			return (int)timer;
		}
		// The config value is a colon-separated list of marks; the closest one wins, and strict <
		// keeps the earlier mark on a tie. For example, marks "60:30" with timer 47 give 60
		// (distance 13 against 17). Without the config, the time is truncated instead.
		string[] timers = configData.Value.Split(new char[]
		{
			':'
		});
		float result = timer;
		float minDistance = float.MaxValue;
		for (int i = 0; i < timers.Length; i++)
		{
			string s = timers[i];
			float value;
			value = s.AsFloat();
			float distance = Math.Abs(value - timer);
			if (distance < minDistance)
			{
				minDistance = distance;
				result = value;
			}
		}
		return result;
	}

	public List<string> GetXXCountDownTips()
	{
		List<string> list = new List<string>();
		list.Add((int)this.Time + LocalizationManager.GENERAL_BATTLE_EVENT_COUNTDOWN);
		return list;
	}

	public List<string> GetTips12BattleEndStr()
	{
		List<string> list = new List<string>();
		list.Add(LocalizationManager.GENERAL_BATTLE_EVENT_MATCH_ENDDING);
		return list;
	}

	public void SetStartTimer(float time)
	{
		// The server time is in milliseconds; the property setter also replays the normal-phase
		// music logic.
		this.Time = time / 1000f;
		this._oldTime = this.Time;
		this.TimeAreaType = GameTimePartType.GAME_TIMEPART_NORMAL;
	}

	public void TimeAreaTypeChange(int countdown, GameTimePartType type)
	{
		this.Time = (float)countdown * 0.001f;
		// _oldTime is set one second above the new time, so the next UpdateTime broadcasts a
		// refresh at once.
		this._oldTime = this.Time - 1f;
		this.TimeAreaType = type;
	}

	public string GetTimeStr()
	{
		string format = "{0}:{1}";
		int minutes = (int)(this.Time / 60f);
		// Seconds are not zero-padded: 65.7 gives "1:5".
		int seconds = (int)this.Time % 60;
		return string.Format(format, minutes, seconds);
	}

	public void UpdateTime()
	{
		// The clock counts down by frame time and stops at 0.
		this.Time -= UnityEngine.Time.deltaTime;
		if (this.Time < 0f)
		{
			this.Time = 0f;
		}
		// Broadcasts at most once per elapsed second of countdown. The tips fire when the
		// whole-second value equals 30 or 12 at that moment, and RefreshTimeTen fires on each tick
		// below 11 s.
		if (this._oldTime - this.Time >= 1f)
		{
			this._oldTime = this.Time;
			Messenger<TimerType>.Broadcast(GameTools.ToName(MsgName.BattleCardManager_Timer), TimerType.RefreshTime);
			if ((int)this.Time == 30)
			{
				Messenger<TimerType>.Broadcast(GameTools.ToName(MsgName.BattleCardManager_Timer), TimerType.Tips_XX_Countdown);
			}
			if ((int)this.Time == 12)
			{
				Messenger<TimerType>.Broadcast(GameTools.ToName(MsgName.BattleCardManager_Timer), TimerType.Tips_12BattleEnd);
			}
			if (this.Time < 11f)
			{
				Messenger<TimerType>.Broadcast(GameTools.ToName(MsgName.BattleCardManager_Timer), TimerType.RefreshTimeTen);
			}
		}
	}

	/// <summary>
	/// The slot index is appended to this prefix to give one overtime timer per slot.
	/// </summary>
	private static string cardOvertimeTimerName = "BattleCardDataManager::DropCard::Card_";

	/// <summary>
	/// True when a refill may happen on the coroutine's next pass.
	/// </summary>
	private bool NextCardReady = true;

	private bool NextCardCoundDownRunning;

	/// <summary>
	/// Used until InitEnergyValue sets the server interval.
	/// </summary>
	private float _powerIncTime = 2.8f;

	private float _energyValue;

	private float _lastTime;

	private List<int> _battleCardIDList;

	private float _oldTime;

	private BattleUIBoard _board;

	private BattleCardDataManager.MousOperateType _mousOperateType;

	private GameTimePartType _timeAreaType;

	private List<int> _selectCardSlotIndex = new List<int>();

	private enum MousOperateType
	{
		None,
		Click,
		Drag
	}
}
