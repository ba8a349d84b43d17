/*
 * Dialog for sending a message with a title and content to all guild members. Open builds the
 * board once through UIMgr and calls SetInfo on every open. SetInfo finds the inputs and buttons,
 * binds input changes to RefreshSendBtn and wires the close, cancel and send buttons. Sending runs
 * a bad-word check on both fields before handing them to the guild manager and closing.
 */
using UnityEngine;

public class Guild_SendMailBoard : MonoBehaviour {

    #region Static

    public static void Open() {
        if(null == _sendMailBoard) {
            Transform t = UIMgr.Open(UIBoardType.Guild_SendMailBoard);
            _sendMailBoard = t.gameObject.AddComponent<Guild_SendMailBoard>();
        }
        
        _sendMailBoard.SetInfo();
    }

    public static void Close() {
        if(null != _sendMailBoard) {
            _sendMailBoard.CloseEvent();
        }
    }

    #endregion 

    #region Event

    void CloseEvent(GameObject go = null) {
        UIMgr.Close(UIBoardType.Guild_SendMailBoard);
    }

    #endregion

    #region PRIVATE

    void InitObject() {
        Transform t = transform;
        _titleInput = GameTools.FindChildComponent<UIInput>(t, "Root/TitleInput");
        _contentInput = GameTools.FindChildComponent<UIInput>(t, "Root/ContentInput");

        _closeBtn = t.FindChild("Root/CloseBtn").gameObject;
        _cancelBtn = t.FindChild("Root/CancelBtn").gameObject;
        _mask = t.FindChild("Mask").gameObject;
        _sendBtn = GameTools.FindChildComponent<GrayButton>(t, "Root/SendBtn");
    }

    void SetInfo() {
        InitObject();
        // Any edit to either field re-evaluates whether send is enabled.
        EventDelegate.Set(_titleInput.onChange, RefreshSendBtn);
        EventDelegate.Set(_contentInput.onChange, RefreshSendBtn);
        
        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
        UIEventListener.Get(_mask).onClick = CloseEvent;
        UIEventListener.Get(_cancelBtn.gameObject).onClick = CloseEvent;
        UIEventListener.Get(_sendBtn.gameObject).onClick = delegate(GameObject go) {

            // If either field contains a filtered word, a tip is shown and the board stays open
            // with its text kept.
            if (GameTools.g_TrieFilter.HasBadWord(_titleInput.value) || GameTools.g_TrieFilter.HasBadWord(_contentInput.value)) {
                MessageBoard.Push(GameTools.ToLanguage("GENERAL_ENTER_NAME_TIPS"), string.Empty, string.Empty, string.Empty, null, null, false);
                return;
            }

            // The board closes right after the text is passed to the guild manager.
            SingletonObserver<GuildManager>.Instance.SendMessageToMembers(_titleInput.value, _contentInput.value);
            CloseEvent();
        };

        // Sets the initial send state for the current text; otherwise the state is only updated
        // when a field changes.
        RefreshSendBtn();
    }
    void RefreshSendBtn() {
        // Send is enabled only when both title and content are non-empty.
        _sendBtn.Value = !string.IsNullOrEmpty(_titleInput.value) && !string.IsNullOrEmpty(_contentInput.value);
    }

    #endregion
    
    #region Private

    #region Object

    private UIInput _titleInput;
    private UIInput _contentInput;
    private GameObject _cancelBtn;
    private GameObject _closeBtn;
    private GameObject _mask;
    private GrayButton _sendBtn;
    
    #endregion

    /// <summary>
    /// The one board instance reused by Open; Close does nothing while it is null.
    /// </summary>
    private static Guild_SendMailBoard _sendMailBoard;
    #endregion
    
}
