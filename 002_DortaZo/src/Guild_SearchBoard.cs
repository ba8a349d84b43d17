/*
 * Guild search dialog: the player types a keyword, can narrow results by member count, minimum
 * guild trophies and joinability, and sends an HTTP search. Open builds the board once and calls
 * SetInfo each time. SetInfo finds children, binds handlers, clears filters, fills the selection
 * lists from config data and subscribes RefreshSearchResult to the GuildMgr_Search message.
 * Results arrive through that message, and OnDestroy clears the static instance and unsubscribes.
 * Toggling the advanced area sets a flag that LateUpdate uses to reset the result scroll view.
 */
using UnityEngine;
using System.Collections.Generic;
using Summoner;

public class Guild_SearchBoard : MonoBehaviour {
    #region Public Methord


    #region Static

    /// <summary>
    /// The component is added only when no instance is stored. OnDestroy clears the field, so
    /// reopening after destruction builds a new board.
    /// </summary>
    public static void Open() {
        if(null == _searchBoard) {
            Transform t = UIMgr.Open(UIBoardType.Guild_SearchBoard);
            _searchBoard = t.gameObject.AddComponent<Guild_SearchBoard>();
        }

        _searchBoard.SetInfo();
    }

    public static void Close() {
        if (null != _searchBoard) {
            _searchBoard.CloseEvent();
        }
    }

    #endregion
    
    #endregion

    #region Private Methord


    #region Event

    private void CloseEvent(GameObject go = null) {
        UIMgr.Close(UIBoardType.Guild_SearchBoard);
    }

    #endregion
    
    /// <summary>
    /// Clearing the static field here lets Open create a fresh board next time; the listener
    /// removal pairs with the AddListener in SetInfo.
    /// </summary>
    void OnDestroy() {
        Debug.Log("Guild_SearchBoard OnDestroy() ~~~");
        _searchBoard = null;

        //页面销毁之时，移除该监听
        Messenger<List<ObjectData>>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_Search), RefreshSearchResult);
        Debug.Log("Guild_SearchBoard OnDestroy() ~~~");
    }
    
    /// <summary>
    /// Order matters: InitObject must run first because every later step uses the children it
    /// finds, and ResetSearchInfo runs before RefreshBtnDisplay so the buttons reflect the cleared
    /// input.
    /// </summary>
    private void SetInfo() {
        InitObject();//初始化对象
        SetBtnEvent();//设置按钮事件
        ResetSearchInfo();//重置搜索条件
        SetSelectInfo();//设置选择框的选择列表
        RefreshAdvancedSearchSettingArea();
        RefreshBtnDisplay();

        //注册消息
        //搜索结果
        Messenger<List<ObjectData>>.AddListener(GameTools.ToName(MsgName.GuildMgr_Search), RefreshSearchResult);
    }
    
    #region Init Object

    private void InitObject() {
        Transform t = transform;
        _advancedSearchOpenBtn = GameTools.FindChildComponent<LeftRightBtn>(t , "Root/AdvancedSearchOpenArea/AdvancedSearchOpenBtn");
        _canJoinTriggerOpenBtn = GameTools.FindChildComponent<LeftRightBtn>(t, "Root/AdvancedSearchSettingArea/CanJoinTriggerArea/CanJoinTriggerOpenBtn");
        _minTotalTrophySelect = GameTools.FindChildComponent<SelectionWidget>(t, "Root/AdvancedSearchSettingArea/MinTotalTrophySelect");
        _minMembersSelect = GameTools.FindChildComponent<SelectionWidget>(t, "Root/AdvancedSearchSettingArea/MembersSelectArea/MinMembersSelect");
        _maxMembersSelect = GameTools.FindChildComponent<SelectionWidget>(t, "Root/AdvancedSearchSettingArea/MembersSelectArea/MaxMembersSelect");
        _resultCountLabel = GameTools.FindChildComponent<UILabel>(t, "Root/ResultCountLabel");
        _searchInfoInput = GameTools.FindChildComponent<UIInput>(t, "Root/SearchInfoInput");
        _searchBtn = GameTools.FindChildComponent<GrayButton>(t, "Root/SearchInfoInput/SearchBtn");
        _resultCollection = GameTools.FindChildComponent<UIItemCollection_GameObject>(t, "Root/ResultPanel/ItemCollection");
        _resultview = GameTools.FindChildComponent<UIScrollView>(t, "Root/ResultPanel");

        _advancedSearchSettingArea = t.FindChild("Root/AdvancedSearchSettingArea").gameObject;
        _closeBtn = t.FindChild("Root/CloseBtn").gameObject;
        _mask = t.FindChild("Mask").gameObject;
        _resetBtn = t.FindChild("Root/SearchInfoInput/ResetBtn").gameObject;
    }
    #endregion
    
    #region SetBtnEvent

    private void SetBtnEvent() {
        // Every change to the keyword text re-evaluates the search and reset buttons.
        EventDelegate.Set(_searchInfoInput.onChange, RefreshBtnDisplay);
        UIEventListener.Get(_searchBtn.gameObject).onClick = delegate(GameObject go) {
            // Left means the advanced area is open (see RefreshAdvancedSearchSettingArea), so the
            // filter values are sent. Otherwise only the keyword is sent, with the defaults of
            // SendSearchedMsg.
            if (_advancedSearchOpenBtn.CurrentState == LeftRightBtn.StateType.Left) {
                int minMember = 0;
                // A value that fails to parse leaves 0, since TryParse sets its out value to 0 on
                // failure.
                int.TryParse(_minMembersSelect.Value, out minMember);

                int maxMember = 0;
                int.TryParse(_maxMembersSelect.Value, out maxMember);

                int totalTrophy = 0;
                int.TryParse(_minTotalTrophySelect.Value, out totalTrophy);

                // The joinable filter is on when its toggle is Left, which ResetSearchInfo sets as
                // the starting state.
                bool canJoin = _canJoinTriggerOpenBtn.CurrentState == LeftRightBtn.StateType.Left;
                SendSearchedMsg(_searchInfoInput.value, minMember, maxMember, totalTrophy, canJoin);
            }
            else {
                SendSearchedMsg(_searchInfoInput.value);
            }
        };

        _advancedSearchOpenBtn.OnChange = delegate(LeftRightBtn.StateType state) {
            RefreshAdvancedSearchSettingArea();
        };

        UIEventListener.Get(_resetBtn).onClick = ResetSearchInfo;
        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
        UIEventListener.Get(_mask).onClick = CloseEvent;
    }

    #endregion
    
    #region Internet -- S --
    
    #region Search

    /// <summary>
    /// These defaults apply to the plain keyword search: members 0 to 50, trophies 0, joinable off.
    /// </summary>
    private void SendSearchedMsg(string keyword, int memberMin = 0, int memberMax = 50, int trophy = 0, bool canJoin = false) {
        HttpProtocol.Send_C2SGuildSearchwithCondition(keyword, memberMin, memberMax, trophy, canJoin);
    }

    #endregion
    
    #endregion

    #region Refresh Btn Display



    private void RefreshAdvancedSearchSettingArea() {
        bool show = _advancedSearchOpenBtn.CurrentState == LeftRightBtn.StateType.Left;
        // The area is hidden by scaling it to zero rather than deactivating it. The scroll view is
        // then reset in LateUpdate through isRefreshPos.
        _advancedSearchSettingArea.transform.localScale = show == true ? Vector3.one : Vector3.zero;
        isRefreshPos = true;
    }


    private void RefreshBtnDisplay() {
        bool empty = string.IsNullOrEmpty(_searchInfoInput.value);

        // Search is enabled only when some keyword is typed.
        _searchBtn.Value = false == empty;
        // Because && binds tighter than ||, reset shows when a keyword is typed, or when the
        // result list is active and holds at least one item.
        _resetBtn.SetActive(false == empty || _resultCollection.Count > 0 && _resultCollection.gameObject.activeSelf == true);
    }

    /// <summary>
    /// Also bound to the reset button, which passes the clicked object as go. The max member
    /// selection is reset with true and the other two with false. The method also hides the result
    /// list and clears the count label.
    /// </summary>
    private void ResetSearchInfo(GameObject go = null) {
        _minMembersSelect.Reset(false);
        _maxMembersSelect.Reset(true);
        _minTotalTrophySelect.Reset(false);

        _searchInfoInput.value = string.Empty;
        _searchInfoInput.defaultText = GameTools.ToLanguage("GENERAL_CLICK_TO_TYPE");
        _canJoinTriggerOpenBtn.CurrentState = LeftRightBtn.StateType.Left;
        _resultCountLabel.text = string.Empty;
        _resultCollection.gameObject.SetActive(false);
    }
    #endregion
    

    /// <summary>
    /// Handles the GuildMgr_Search message: shows the list, fills one slot per result and updates
    /// the total count.
    /// </summary>
    private void RefreshSearchResult(List<ObjectData> datas) {
        _resultCollection.gameObject.SetActive(true);
        _resultCollection.SetItemInfo(datas, delegate(GameObject slot, object data, int index) {
            
            SlotBase s = slot.GetComponent<SlotBase>();
            ObjectData oData = data as ObjectData;
            s.SetInfo(oData);

            // Tapping a result requests that guild by the guild ID read from its data.
            UIEventListener.Get(slot).onClick = delegate(GameObject go) {
                Debug.Log("On Click:" + index + "  guild = " + GameTools.QueryInt(oData, DisplayType.GuildID));
                HttpProtocol.C2SGuildIDSearch(GameTools.QueryInt(oData, DisplayType.GuildID));
                
            };
            
        }, true);
        
        _resultview.ResetPosition();
        _resultCountLabel.text = string.Format(GameTools.ToLanguage("GuildSearch_Total"), datas.Count);
    }


    #region Selection

    /// <summary>
    /// The member options feed both member selections, with min starting at the first option and
    /// max at the last, so the default range spans all options.
    /// </summary>
    private void SetSelectInfo() {

        List<string> memberCountOptions = GetSelectList(
                                                    TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Search_Mbrs_Min").Value,
                                                    TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Search_Mbrs_Max").Value,
                                                    TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Search_Mbrs_Scale").Value
                                                 );

        _minMembersSelect.SetInfo(memberCountOptions,0);
        _maxMembersSelect.SetInfo(memberCountOptions, memberCountOptions.Count - 1);

        List<string> trophyOptions = GetSelectList(
                                                        TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Search_GuildPts_Min").Value,
                                                        TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Search_GuildPts_Max").Value,
                                                        TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Search_GuildPts_Scale").Value
                                                    );

        _minTotalTrophySelect.SetInfo(trophyOptions, 0);
    }

    /// <summary>
    /// Builds option strings from min to max in steps of scale, parsing each input string and
    /// treating one that fails to parse as 0. Example: "0", "50", "10" gives 0, 10, 20, 30, 40, 50.
    /// When max minus min is not a multiple of scale, max is left out: "0", "25", "10" gives 0, 10,
    /// 20.
    /// </summary>
    public static List<string> GetSelectList(string minValueStr, string maxValueStr, string scaleValueStr) {
        int minValue = 0;
        int.TryParse(minValueStr, out minValue);

        int maxValue = 0;
        int.TryParse(maxValueStr, out maxValue);

        int scaleValue = 0;
        int.TryParse(scaleValueStr, out scaleValue);

        // Equal bounds, a step above max, or a step of zero or less log an error and yield an
        // empty list. A min above max passes this check, but the loop then adds nothing, so the
        // list is empty too.
        if (minValue == maxValue || maxValue < scaleValue || scaleValue <= 0) {
            Debug.LogError(string.Format("[Error]Guild_SearchBoard::GetSelectList. Config value is invalid! MiniStr = {0}, MaxStr = {1}, ScaleValueStr = {2}", minValueStr, maxValueStr, scaleValueStr));
            return new List<string>();
        }

        List<string> result = new List<string>();

        for (int i = minValue; i <= maxValue; i += scaleValue) {
            result.Add(i.ToString());
        }

        return result;
    }

    #endregion

    /// <summary>
    /// Consumes the isRefreshPos flag set by RefreshAdvancedSearchSettingArea, resetting the result
    /// scroll view once in the late update after the toggle.
    /// </summary>
    private void LateUpdate() {
        if (isRefreshPos == true) {
            isRefreshPos = false;
            _resultview.ResetPosition();
        }
    }
    #endregion
    

    #region Private Field

    #region Object

    private LeftRightBtn _advancedSearchOpenBtn;
    private LeftRightBtn _canJoinTriggerOpenBtn;
    private SelectionWidget _minTotalTrophySelect;
    private SelectionWidget _minMembersSelect;
    private SelectionWidget _maxMembersSelect;
    private UILabel _resultCountLabel;
    private UIInput _searchInfoInput;
    private GrayButton _searchBtn;
    private UIItemCollection_GameObject _resultCollection;
    private UIScrollView _resultview;
    

    private GameObject _advancedSearchSettingArea;
    private GameObject _closeBtn;
    private GameObject _mask;
    private GameObject _resetBtn;
    #endregion

    /// <summary>
    /// The one open board, used by the static Open and Close; it is null when none exists.
    /// </summary>
    private static Guild_SearchBoard _searchBoard;

    /// <summary>
    /// Set when the advanced area toggles and cleared by LateUpdate once it has reset the scroll
    /// view.
    /// </summary>
    private bool isRefreshPos = false;//设置位置
    #endregion
    
}
