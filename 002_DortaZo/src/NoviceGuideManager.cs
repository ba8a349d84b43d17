/*
 * Runs the tutorial flow. At init it maps each trigger key, "TriggerTypeName_Detail", to a list of
 * guide group IDs, groups the guide steps by group ID, and subscribes to NoviceGuide_Trigger
 * messages. When Tutor_Switch is open and no step is current, a trigger picks the first qualifying
 * step of the first eligible group, stores it in CurrentNoviceGuide and opens NoviceGuideBoard.
 * When the board reports the step through OnClick, TryEnter polls until the end conditions hold,
 * runs the response events and records the step key as group progress. It then either fetches the
 * next step on the same trigger key or, after a key of -1, clears the step and broadcasts
 * GroupComplete. Progress lives in _kvMap, which server key/value lists fill, and only finished
 * groups are written back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NoviceGuideManager : SingletonMonoBehaviour<NoviceGuideManager> {
    private TD_NoviceGuideData currentNoviceGuide;

    /// <summary>
    /// Every assignment broadcasts NoviceGuide_CurrentNoviceGuideChange, including an assignment of
    /// null and a failed lookup in triggerEvent.
    /// </summary>
    public TD_NoviceGuideData CurrentNoviceGuide {
        get {
            return currentNoviceGuide;
        }
        private set {
            currentNoviceGuide = value;
            Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.NoviceGuide_CurrentNoviceGuideChange));
        }
    }

    /// <summary>
    /// Keeps InitNewbieGuide from indexing the data and adding the listener twice, and tells
    /// DelInstance whether there is a listener to remove.
    /// </summary>
    public bool Initend { get; private set; }

    /// <summary>
    /// NoviceTrigger          <>-----<       NoviceGuide
    /// </summary>
    private Dictionary<string, List<int>> NoviceTriggerDictionary = new Dictionary<string, List<int>>();

    /// <summary>
    /// Steps stay in table order, and that order decides which step canNoviceGuideExecute tries
    /// first.
    /// </summary>
    private Dictionary<int, List<TD_NoviceGuideData>> NoviceGuideDataDictionary = new Dictionary<int, List<TD_NoviceGuideData>>();

    /// <summary>
    /// Group ID to progress. TryEnter stores the key of the step just finished, and -1 marks a
    /// finished group.
    /// </summary>
    private Dictionary<int, DortaZo.KeyValueStruct> _kvMap = new Dictionary<int, DortaZo.KeyValueStruct>();

    public void InitNewbieGuide() {
        if (Initend)
            return;
        InitModel();

        initEventCommand();

        Initend = true;
    }

    /// <summary>
    /// Before init, this does nothing, and the base DelInstance is not called either.
    /// </summary>
    public override void DelInstance() {
        if (Initend) {
            unInitEventCommand();
            base.DelInstance();
        }
    }

    /// <summary>
    /// If the board is already open, StartOpenEvent is rerun so that it refreshes to the new step
    /// instead of opening a second board.
    /// </summary>
    private void Open() {
        CUIFrame.UIBase ui = null;
        if (UIMgr.IsOpen<CUIFrame.UIBase>(UIBoardType.NoviceGuideBoard, out ui)) {
            ui.StartOpenEvent();
        }
        else {
            UIMgr.Open(UIBoardType.NoviceGuideBoard);
        }
    }

    /// <summary>
    /// Close this instance.
    /// </summary>
    private void Close() {
        UIMgr.Close(UIBoardType.NoviceGuideBoard);
    }

    /// <summary>
    /// Determines whether this instance is novice guide finish.
    /// </summary>
    /// <returns>The novice guide finish.</returns>
    public bool IsNoviceGuideFinish() {
        // A missing config entry counts as finished. Otherwise its value is a "groupID_val" string
        // checked against progress: for example, "5_-1" is true once group 5 has stored -1.
        TD_CommonConfigData td_commonConfigData = TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("NoviceGuide_Complete");
        if (td_commonConfigData == null) {
            return true;
        }
        return CheckServerData(td_commonConfigData.Value);
    }

    public void OnClick(TD_NoviceGuideData data) {
        // A null step closes the board and records no progress.
        if (data == null) {
            Close();
            return;
        }
        StartCoroutine("TryEnter", data);
    }

    IEnumerator TryEnter(TD_NoviceGuideData data) {
        // Polls every 0.3 s with no time limit, so an end condition that is never met holds the
        // flow on this step.
        while (!conditionAllIsFavourable(data.EndNoviceGuideCondition)) {
            yield return new WaitForSeconds(0.3f);
        }
        EnterEventAll(data);
        // Progress is stored before NextNoviceGuide, so the lookup in Next skips this step and
        // every earlier step whose key is not larger.
        SetKeyValueToServer(data.GroupId, data.Key);
        NextNoviceGuide(data);
    }

    private void NextNoviceGuide(TD_NoviceGuideData data) {
        // A key of -1 marks a group's last step. Clearing CurrentNoviceGuide first matters because
        // triggerEvent ignores triggers while a step is current, and the GroupComplete broadcast
        // with the group ID may start another group.
        if (data != null && data.Key != -1) {
            StartCoroutine("Next", data);
        }
        else {
            CurrentNoviceGuide = null;
            Summoner.Messenger<TriggerType, string>.Broadcast(GameTools.ToName(MsgName.NoviceGuide_Trigger), TriggerType.GroupComplete, data.GroupId.ToString());
        }
    }

    /// <summary>
    /// Retries the same trigger key once per frame until a step qualifies. CurrentNoviceGuide still
    /// holds the finished step meanwhile, so other triggers are ignored.
    /// </summary>
    IEnumerator Next(TD_NoviceGuideData data) {
        TD_NoviceGuideData nextData = null;
        while (nextData == null) {
            nextData = getNoviceGuideGroupData(data.TriggerType + "_" + data.TriggerDetail);
            yield return 0;
        }
        CurrentNoviceGuide = nextData;
        Open();
    }

    /// <summary>
    /// Conditions joined by ';' must all hold: "A;B" is false if either fails. Null, an empty
    /// string or an empty entry counts as met.
    /// </summary>
    private bool conditionAllIsFavourable(string conditionsStr) {
        if (string.IsNullOrEmpty(conditionsStr)) {
            return true;
        }
        string[] conditions = conditionsStr.Split(';');
        if (conditions.Length <= 0) {
            return true;
        }
        foreach (string condition in conditions) {
            bool isMet = conditionIsFavourable(condition);
            if (!isMet) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Each condition is "Type:arg" or a bare "Type". For example, "PlayerLv:5" holds when the
    /// player level is at least 5 and "HeroCount:3" when at least 3 heroes are unlocked. An
    /// argument that is not a number fails, and an unknown type logs an error and fails.
    /// </summary>
    private bool conditionIsFavourable(string conditionStr) {
        if (string.IsNullOrEmpty(conditionStr)) {
            return true;
        }

        string[] conditionInfo = conditionStr.Split(':');
        int length = conditionInfo.Length;
        if (length < 1) {
            return false;
        }

        string type = conditionInfo[0];
        int level;
        CardData card;
        int heroCount, dropCardCount;
        string name, newbieName;
        bool canNotUse;
        List<BattleChestData> chestList;

        switch (type) {
        case "Board": // UIBoardType
            // "Board:Name" holds while that board is open, and "BoardClose:Name" is its inverse.
            return UIMgr.IsOpen(conditionInfo[1]);
        case "PlayerLv": // player level
            if (!int.TryParse(conditionInfo[1], out level)) {
                return false;
            }
            return SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Level_I) >= level;
        case "ServerData":
            return CheckServerData(conditionInfo[1]);
        // Fails when the card is not owned or cannot be upgraded.
        case "CardUpgroup":
            int cardID = 0;
            if (!int.TryParse(conditionInfo[1], out cardID)) {
                return false;
            }
            card = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID);
            if (card == null) {
                return false;
            }
            return card.CanUpgrade;
        case "HeroCount":
            if (!int.TryParse(conditionInfo[1], out heroCount)) {
                return false;
            }
            return SingletonMonoBehaviour<GameMgr>.Instance.GetUnlockHeroIDList().Count >= heroCount;
        case "DropCardCount":
            if (!int.TryParse(conditionInfo[1], out dropCardCount)) {
                return false;
            }
            return SingletonMonoBehaviour<BattleCardDataManager>.Instance.DropCardCount >= dropCardCount;
        case "BattleEnd": // none
            // Holds once the battle manager is back in the None state, that is, outside a battle.
            return SingletonMonoBehaviour<BattleManager>.Instance.State == BattleState.None;
        case "BattleWin": // battle win
            // A win needs the battle to have ended, the PvE result board to be open and a WinType
            // of 1.
            return SingletonMonoBehaviour<BattleManager>.Instance.State == BattleState.None
                && UIMgr.IsOpen(UIBoardType.BattleEndPveBoard)
                && Singleton<BattleEndMgr>.Instance.WinType == 1;
        case "NameCanNotNullOrEmpty":
            name = SingletonMonoBehaviour<GameMgr>.Instance.QueryString(DataType.Name_S);
            newbieName = GameTools.ToLanguage("NoviceGuide_PlayerName");
            // The name counts as unset when empty or equal to the localised placeholder name.
            canNotUse = string.IsNullOrEmpty(name) || name.Equals(newbieName);
            return !canNotUse;
        case "FirstSlotExistChest":
            chestList = SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetDataList<BattleChestData>();
            // Holds when chest slot 0 holds a chest ID above 0.
            return chestList != null && chestList.Count > 0 && chestList[0].ChestID > 0;
        case "FirstBattleChestTimerEnd":
            chestList = SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetDataList<BattleChestData>();
            // Holds when slot 0's timer has run out and OpenTime is above 0.
            return chestList[0].ChestTimer.TimeRemaining <= 0 && chestList[0].OpenTime > 0;
        case "HaveAnEpicCard":
            return null != SingletonMonoBehaviour<GameMgr>.Instance.GetFirstPurpleCard();
        case "BoardClose":
            return !UIMgr.IsOpen(conditionInfo[1]);
        default:
            Debug.LogError("[Error]NoviceGuideManager::conditionIsFavourable(string conditionStr) condition type is not exist conditionInfo = " + conditionStr);
            break;
        }
        return false;
    }

    /// <summary>
    /// Inits the model.
    /// </summary>
    private void InitModel() {
        // Triggers and guides fill two separate maps, so the order of the two loops does not
        // matter for lookups.
        NoviceTriggerDictionary.Clear();
        NoviceGuideDataDictionary.Clear();

        foreach (TD_NoviceTriggerData trgData in TD_NoviceTriggerDataManage.Instance.List) {
            InitModel(trgData);
        }

        foreach (TD_NoviceGuideData ngData in TD_NoviceGuideDataManage.Instance.List) {
            InitModel(ngData);
        }
    }

    private void InitModel(TD_NoviceGuideData ngData) {
        int groupID = ngData.GroupId;
        if (!NoviceGuideDataDictionary.ContainsKey(groupID)) {
            NoviceGuideDataDictionary[groupID] = new List<TD_NoviceGuideData>() { ngData };
        }
        else {
            NoviceGuideDataDictionary[groupID].Add(ngData);
        }
    }

    private void InitModel(TD_NoviceTriggerData trgData) {
        // The key joins the trigger type's enum name and its detail: a type named Level with
        // detail 3 gives "Level_3". It must match the keys built in triggerEvent from TriggerType
        // and in Next from the step's TriggerType and TriggerDetail.
        string trgKey = System.Enum.GetName(typeof(NoviceTriggerTypeName), trgData.NoviceTriggerType) + "_" + trgData.TriggerDetail;
        if (!NoviceTriggerDictionary.ContainsKey(trgKey)) {
            NoviceTriggerDictionary[trgKey] = new List<int>();
        }

        // Only the first GuideGroupIDNum IDs are used. Several trigger records with the same key
        // append to one list, in table order, which sets group priority.
        for (int i = 0; i < trgData.GuideGroupIDNum; i++) {
            NoviceTriggerDictionary[trgKey].Add(trgData.GuideGroupID[i]);
        }
    }

    /// <summary>
    /// Runs every ';'-separated event in order, and an event that returns early does not stop the
    /// ones after it.
    /// </summary>
    private void EnterEventAll(TD_NoviceGuideData data) {
        if (data == null || string.IsNullOrEmpty(data.ResponseEvent)) {
            return;
        }
        string[] eventInfoArray = data.ResponseEvent.Split(';');
        foreach (string eventInfo in eventInfoArray) {
            EnterEvent(eventInfo);
        }
    }

    /// <summary>
    /// An event is "Name" or "Name:arg", and only AddBattleCount reads an argument. Unknown names
    /// are logged and skipped.
    /// </summary>
    private void EnterEvent(string eventInfoStr) {
        if (string.IsNullOrEmpty(eventInfoStr)) {
            return;
        }

        string[] eventInfo = eventInfoStr.Split(':');
        if (eventInfo.Length < 1) {
            return;
        }
        Debug.Log("Event Name = " + eventInfo[0]);
        CardData card = null;
        int chestID = 0;
        switch (eventInfo[0]) {
        case "OpenBattleTowerNoviceGuideBoard":
            BattleTowerNoviceGuideBoard.Show();
            break;
        case "CloseBattleTowerNoviceGuideBoard":
            BattleTowerNoviceGuideBoard.Close();
            break;
        case "OpenGuideEnergyBoard":
            UIMgr.Open(UIBoardType.OpenGuideEnergyBoard);
            break;
        case "CloseGuideEnergyBoard":
            UIMgr.Close(UIBoardType.OpenGuideEnergyBoard);
            break;
        case "OpenChangeNameBoard":
            // The name typed into the rename box is sent to the server.
            InputBoxBoard.ShowRenameBoard(LocalizationManager.GENERAL_ENTER_YOUR_NAME, (string value) => {
                HttpProtocol.Send_C2S_Rename(value);
            });
            break;
        case "ConfirmChangeName":
            InputBoxBoard inputBoxBoard;
            // Presses confirm only if the input box is already open, and otherwise does nothing.
            if (UIMgr.IsOpen<InputBoxBoard>(UIBoardType.InputBoxBoard, out inputBoxBoard)) {
                inputBoxBoard.OnConfirmEvent();
            }
            break;
        case "BattleContinue":
            SingletonMonoBehaviour<BattleManager>.Instance.Pause = false;
            break;
        case "OpenNoviceGuideBoard":
            Open();
            break;
        case "CloseNoviceGuideBoard":
            Close();
            break;
        case "AddBattleCount":
            // "AddBattleCount:2" stores 2 under the BattleCount key on the server and raises the
            // custom event Tutorial_2.
            int battleNumber = int.Parse(eventInfo[1]);
            HttpProtocol.SetKeyValue((int)KeyType.BattleCount, battleNumber);
            SingletonMonoBehaviour<GameMgr>.Instance.CustomEvent("Tutorial_" + battleNumber);
            break;
        case "StartNoviceGuideBattle":
            GameManager.Instance.NoviceGuideBattleBtnContext.OnClickNoviceGuideBattleBtnEvent();
            break;
        case "OpenLobbyCardBoard":
            UIMgr.Open(UIBoardType.LobbyCardBoard);
            break;
        case "SelectCard":
            card = SingletonMonoBehaviour<GameMgr>.Instance.GetFirstUpgradeCardData();
            // With no upgradable card, the selection is skipped and only this event stops.
            if (card == null) {
                return;
            }
            Singleton<LobbyCardBoardManager>.Instance.OnClickCardSlot(card.ID, -1);
            break;
        case "OpenCardInfoBoard":
            // Passing -1, -1 to the card slot handler comes before the info board opens.
            Singleton<LobbyCardBoardManager>.Instance.OnClickCardSlot(-1, -1);
            CardInfoBoard.Show(SingletonMonoBehaviour<GameMgr>.Instance.GetFirstUpgradeCardData(), Vector3.zero, true, false, true);
            break;
        case "ClickCardUpgradeButton":
            CardInfoBoard cardInfoBoard;
            if (UIMgr.IsOpen<CardInfoBoard>(UIBoardType.CardInfoBoard, out cardInfoBoard)) {
                cardInfoBoard.OnClickUpgradeBtn();
            }
            break;
        case "SelectHero":
            if (null != HeroArea.Instance) {
                HeroArea.Instance.SelectFirstHero();
            }
            break;
        case "OpenHeroInfoBoard":
            if (null != HeroArea.Instance) {
                HeroArea.Instance.ShowFirstHeroDetails();
            }
            break;
        case "ClickHeroUseButton":
            if (null != HeroArea.Instance) {
                HeroArea.Instance.UseFirstHero();
                UIMgr.Close(UIBoardType.HeroInfoBoard);
            }
            break;
        case "ClickFirstChest":
            // Each first-chest event acts only when chest slot 0 holds a chest ID above 0.
            chestID = SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetDataList<BattleChestData>()[0].ChestID;
            if (chestID > 0) {
                Singleton<ChestInfoMgr>.Instance.Open(0);
            }
            break;
        case "OpenFirstChest":
            chestID = SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetDataList<BattleChestData>()[0].ChestID;
            if (chestID > 0) {
                OpenChestBoard.Show(chestID, () => {
                    HttpProtocol.Send_C2SOpenBattleChest(0);
                });
            }
            break;
        case "ClickUnlockFirstChestButton":
            chestID = SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetDataList<BattleChestData>()[0].ChestID;
            if (chestID > 0) {
                Singleton<ChestInfoMgr>.Instance.UnlockBtnEvent();
            }
            break;
        case "MoveToFirstEpicCard":
            Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.CardsArea_MoveToFirstEpicHaveCard));
            break;
        case "SelectFirstEpicCard":
            card = SingletonMonoBehaviour<GameMgr>.Instance.GetFirstPurpleCard();
            Singleton<LobbyCardBoardManager>.Instance.OnClickCardSlot(card.ID, -1);
            break;
        case "ClickUseFirstEpicCardButton":
            card = SingletonMonoBehaviour<GameMgr>.Instance.GetFirstPurpleCard();
            Singleton<LobbyCardBoardManager>.Instance.OnClickDownBtn(card.ID);
            break;
        case "ClickToChangeLastCard":
            // Uses index 6 of the current team's card list and passes 6 as the slot index.
            int lastSlotCardID = SingletonMonoBehaviour<GameMgr>.Instance.GetTeamInfo(Singleton<LobbyCardBoardManager>.Instance.CurrentTeamID)[6];
            Singleton<LobbyCardBoardManager>.Instance.OnClickCardSlot(lastSlotCardID, 6);
            break;
        case "MoveToHeroArea":
            Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.CardsArea_MoveToHeroArea));
            break;
        case "ShowArenaLevelOne":
            Singleton<ArenaBoardMgr>.Instance.Open(1);
            break;
        case "ShowQusetBoard":
            GameManager.Instance.QuestContext.Open();
            break;
        default:
            Debug.LogError("[Error]NoviceGuideManager::EnterEvent. event is Unresolved function! eventInfoStr = " + eventInfoStr);
            break;
        }
    }

    /// <summary>
    /// Returns 0 for a key with no entry.
    /// </summary>
    public int GetValue(int key) {
        DortaZo.KeyValueStruct kv;
        if (!_kvMap.TryGetValue(key, out kv)) {
            return 0;
        }
        return kv.value;
    }

    /// <summary>
    /// Entries replace any stored entry with the same key, and later entries in the list win.
    /// </summary>
    public void SetKeyValue(List<DortaZo.KeyValueStruct> kvList) {
        foreach (var kv in kvList) {
            SetKeyValue(kv);
        }
    }

    private void SetKeyValue(DortaZo.KeyValueStruct kvs) {
        _kvMap[kvs.key] = kvs;
    }

    /// <summary>
    /// Checks the server data.
    /// groupID_val
    /// </summary>
    /// <returns><c>true</c>, if server data was checked, <c>false</c> otherwise.</returns>
    /// <param name="groupIDValueStr">Group idvalue string.</param>
    public bool CheckServerData(string groupIDValueStr) {
        if (string.IsNullOrEmpty(groupIDValueStr)) {
            return false;
        }
        string[] groupIDValue = groupIDValueStr.Split('_');
        if (groupIDValue.Length < 2) {
            return false;
        }
        int groupID, val;
        if (!int.TryParse(groupIDValue[0], out groupID) || !int.TryParse(groupIDValue[1], out val)) {
            return false;
        }
        return CheckServerData(groupID, val);
    }

    /// <summary>
    /// Checks the server data.
    /// </summary>
    /// <returns><c>true</c>, if server data was checked, <c>false</c> otherwise.</returns>
    /// <param name="groupID">Group i.</param>
    /// <param name="val">Value.</param>
    public bool CheckServerData(int groupID, int val) {
        DortaZo.KeyValueStruct kv;
        if (_kvMap.TryGetValue(groupID, out kv)) {
            return kv.value == val;
        }
        else if (val == 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks the novice guide group ID is end.
    /// </summary>
    /// <returns>The stored progress value of the group, or 0 if none.</returns>
    /// <param name="groupID">Group ID.</param>
    public int CheckNoviceGuideGroupIDIsEnd(int groupID) {
        // Returns the stored value, where -1 makes canNoviceGuideExecute skip the whole group.
        // Returns 0 when there is no entry.
        DortaZo.KeyValueStruct kv;
        if (_kvMap.TryGetValue(groupID, out kv)) {
            return kv.value;
        }
        return 0;
    }

    /// <summary>
    /// The value is always stored locally, but only a finished group (-1) is sent to the server.
    /// Intermediate step keys stay local.
    /// </summary>
    public void SetKeyValueToServer(int k, int v) {
        DortaZo.KeyValueStruct kvs = new DortaZo.KeyValueStruct() { key = k, value = v };
        SetKeyValue(kvs);
        if (v == -1) {
            HttpProtocol.SetKeyValue(kvs);
        }
    }

    private void initEventCommand() {
        Summoner.Messenger<TriggerType, string>.AddListener(GameTools.ToName(MsgName.NoviceGuide_Trigger), triggerEvent);
    }

    private void unInitEventCommand() {
        Summoner.Messenger<TriggerType, string>.RemoveListener(GameTools.ToName(MsgName.NoviceGuide_Trigger), triggerEvent);
    }

    private void triggerEvent(TriggerType type, string value) {
        // Triggers are ignored while the Tutor_Switch function is closed or while a step is in
        // progress.
        if (Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Tutor_Switch", false)) {
            if (CurrentNoviceGuide != null) {
                return;
            }

            CurrentNoviceGuide = getNoviceGuideGroupData(type.ToString() + "_" + value);

            if (CurrentNoviceGuide != null) {
                Open();
            }
        }
    }

    /// <summary>
    /// The first group on the trigger's list that yields a step wins. Returns null for an unknown
    /// key or when no group qualifies.
    /// </summary>
    private TD_NoviceGuideData getNoviceGuideGroupData(string triggerKey) {
        List<int> noviceGuideGroupIDList = null;
        if (NoviceTriggerDictionary.TryGetValue(triggerKey, out noviceGuideGroupIDList)) {
            foreach (int groupID in noviceGuideGroupIDList) {
                if (NoviceGuideDataDictionary.ContainsKey(groupID)) {
                    TD_NoviceGuideData canNoviceGuide = canNoviceGuideExecute(NoviceGuideDataDictionary[groupID]);
                    if (canNoviceGuide != null) {
                        return canNoviceGuide;
                    }
                }
            }
        }
        // can't find next then have a rest
        return null;
    }

    /// <summary>
    /// The whole list is checked against the progress of its first step's group. A group at -1 is
    /// skipped, and otherwise the first step passing conditionIsFavourable in table order is
    /// chosen.
    /// </summary>
    private TD_NoviceGuideData canNoviceGuideExecute(List<TD_NoviceGuideData> triggerDataList) {
        if (triggerDataList == null || triggerDataList.Count <= 0) {
            return null;
        }
        if (CheckNoviceGuideGroupIDIsEnd(triggerDataList[0].GroupId) == -1) {
            return null;
        }

        foreach (TD_NoviceGuideData td_noviceGuideData in triggerDataList) {
            TD_NoviceGuideData noviceData = conditionIsFavourable(td_noviceGuideData);
            if (noviceData != null) {
                return noviceData;
            }
        }
        return null;
    }

    private TD_NoviceGuideData conditionIsFavourable(TD_NoviceGuideData ngData) {
        if (ngData == null) {
            return null;
        }
        // A step keyed -1 is never skipped by progress, and any other step is skipped once stored
        // progress reaches its key. With progress 3, steps keyed 1 to 3 are skipped and step 4 is
        // chosen if its start conditions hold.
        if (ngData.Key != -1 && CheckNoviceGuideGroupIDIsEnd(ngData.GroupId) >= ngData.Key) {
            return null;
        }
        if (!conditionAllIsFavourable(ngData.StartNoviceGuideCondition)) {
            return null;
        }
        return ngData;
    }
}
