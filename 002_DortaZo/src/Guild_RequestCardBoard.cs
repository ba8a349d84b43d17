/*
 * Guild dialog where the player picks a card to ask guild members to donate. Open creates the
 * board once through UIMgr, attaches this component and keeps it in a static field. Every Open
 * then rebuilds it via SetInfo: child lookup, arena and donation text, the card grid and close
 * handlers. Tapping a card asks for confirmation, and confirming sends the request through the
 * guild manager and closes the board.
 */
using UnityEngine;
using System.Collections.Generic;

public class Guild_RequestCardBoard : MonoBehaviour {

    #region Serialize Field
    
    [SerializeField] private GameObject _closeBtn;
    [SerializeField] private GameObject _mask;
    [SerializeField] private UILabel _cardFullAllLabel;
    [SerializeField] private UILabel _arenaLabel;
    [SerializeField] private UILabel _donateCardNumberLabel;
    [SerializeField] private UIScrollView _cardSlotScrollView;
    [SerializeField] private UIItemCollection_GameObject _slotLists;


    #endregion
    
    #region Public Methord


    #region Static

    /// <summary>
    /// Later calls reuse the stored instance and only refresh its contents.
    /// </summary>
    public static void Open() {
        if (null == _requestCardBoard) {
            Transform t = UIMgr.Open(UIBoardType.Guild_RequestCardBoard);
            _requestCardBoard = t.gameObject.AddComponent<Guild_RequestCardBoard>();
        }

        _requestCardBoard.SetInfo();
    }

    /// <summary>
    /// Has no effect while no instance is stored.
    /// </summary>
    public static void Close() {
        if (null != _requestCardBoard) {
            _requestCardBoard.CloseEvent();
        }
    }

    #endregion
    
    #endregion
    #region Private Methord


    #region Event

    private void CloseEvent(GameObject go = null) {
        UIMgr.Close(UIBoardType.Guild_RequestCardBoard);
    }

    #endregion

    #region PRIVATE

    /// <summary>
    /// Runs on every SetInfo and overwrites the serialized references with children found by path.
    /// _closeBtn gets the Mask object and _mask the close button; both receive the same CloseEvent
    /// handler, so either one closes the board.
    /// </summary>
    private void InitObject() {
        Transform t = transform;

        _closeBtn = t.FindChild("Mask").gameObject;
        _mask = t.FindChild("Root/CloseBtn").gameObject;
        _cardFullAllLabel = GameTools.FindChildComponent<UILabel>(t, "Root/CardFullAllLabel_Static");
        _arenaLabel = GameTools.FindChildComponent<UILabel>(t, "Root/ArenaLabel");
        _donateCardNumberLabel = GameTools.FindChildComponent<UILabel>(t, "Root/DonateCardNumberLabel");
        _cardSlotScrollView = GameTools.FindChildComponent<UIScrollView>(t, "Root/CardSlotScrollView");
        _slotLists = GameTools.FindChildComponent<UIItemCollection_GameObject>(t, "Root/CardSlotScrollView/ItemCollection");
    }

    private void SetInfo() {
        InitObject();
        // The arena ID read from the player's data selects the level row that supplies the common
        // and rare donation counts shown below.
        int arenaID = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Arena_I);
        TD_CompetitiveLevelData arenData = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(arenaID);

        _arenaLabel.text = string.Format(LocalizationManager.GuildChat_RequestCardInfoTag, arenaID);
        _donateCardNumberLabel.text = string.Format(LocalizationManager.GuildChat_RequestCardInfo, arenData.RequireCommonDonation, arenData.RequireRareDonation);
        SetCards();
        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
        UIEventListener.Get(_mask).onClick = CloseEvent;
    }

    private void SetCards() {
        List<int> datas = SingletonMonoBehaviour<GameMgr>.Instance.GetRequestableCardIDs();
        // An empty list shows this label in place of cards.
        _cardFullAllLabel.gameObject.SetActive(datas.Count <= 0);

        _slotLists.SetItemInfo(datas, delegate(GameObject slot, object data, int index) {
            int cid = (int)data;
            CardData cData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardDataByTID(cid);
            SlotBase s = slot.GetComponent<SlotBase>();
            ObjectData oData = new ObjectData();
            // The new-card flag is passed as 1 or 0.
            Formatfactory.RefreshCardData(oData, cData.TID, cData.Number, cData.IsNew == true ? 1 : 0);
            s.SetInfo(oData);

            // The TID is copied to a local so the confirm callback sends the ID of this slot's
            // card.
            int id = cData.TID;
            UIEventListener.Get(s.gameObject).onClick = delegate(GameObject go) {
                // The request is sent only after the player confirms on the message board, and the
                // board then closes.
                System.Action confirm = delegate() {
                    SingletonObserver<GuildManager>.Instance.OnRequestCardBtn(id);
                    CloseEvent(); 
                };
                
                string tip = GameTools.ToLanguage("Guild_AskForDonateComfirm");
                tip = string.Format(tip, GameTools.QueryString(oData, DisplayType.Name_S));
                MessageBoard.Push(tip, string.Empty, string.Empty, string.Empty, confirm, null, true);
            };
            
        }, true);

        // The scroll view is reset after the grid is refilled so the list starts at its beginning.
        _cardSlotScrollView.ResetPosition();
    }

    #endregion
    
    #endregion

    #region Private Field

    private static Guild_RequestCardBoard _requestCardBoard;
    #endregion
    
}
