/*
 * Queues binary HTTP requests and sends them one at a time, oldest first, from a coroutine that
 * runs for the life of the singleton. Callers add work through the static Push overloads, and each
 * entry leaves the queue only after the server answers. A failed send is retried, and a dialog is
 * shown while the device is offline or once retries run out. A reply is checked for the server
 * error ID, which opens an error dialog; any other reply goes to the entry's success callback, and
 * an event fires once the queue empties.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Summoner;

public class HttpMessageManager : SingletonMonoBehaviour<HttpMessageManager>
{
    /// <summary>
    /// Shared by Push, the send loop and IsHttpMsgEmpty; index 0 is the request in flight or the
    /// next one to go out.
    /// </summary>
    private List<HttpMessage> _messangeList;
    /// <summary>
    /// Static, so the retry count and its limit are shared by every message rather than kept per
    /// request.
    /// </summary>
    private static int _reconnectionNumber                                          = 10;
    private static int _currentReconnectionNumber                                   = 0;

    public event Action MessageSendOverEvent = null;
    protected override void Init()
    {
        _messangeList = new List<HttpMessage>();
        // Starts the loop by its method name, so renaming TrySendMessange would stop all sending.
        StartCoroutine("TrySendMessange");
    }

    #region 功能方法
    #region Push
    public static void Push(DortaZo.MsgCmdDef msgName, byte[] byteData, Action<byte[]> successCallback = null)
    {
        Push(msgName.ToString(), byteData, successCallback);
    }

    public static void Push(string msgName, byte[] byteData, Action<byte[]> successCallback = null) {
        // A push is dropped only when the newest queued entry has the same name and byte array
        // Equals reports true for the new one; array Equals compares object identity, not
        // contents.
        if (SingletonMonoBehaviour<HttpMessageManager>.Instance._messangeList.Count > 0) {
            HttpMessage http = SingletonMonoBehaviour<HttpMessageManager>.Instance._messangeList[SingletonMonoBehaviour<HttpMessageManager>.Instance._messangeList.Count - 1];
            if (http.Name == msgName && http.Bytes.Equals(byteData)) {
                return;
            }
        }

        SingletonMonoBehaviour<HttpMessageManager>.Instance._messangeList.Add(new HttpMessage(msgName, HttpProtocol.URL, byteData, successCallback));
        // Every push except the play tick resets the heartbeat refresh time.
        if (!string.Equals(msgName, DortaZo.MsgCmdDef.HTTP_PLAY_TICK.ToString())) {
            Singleton<HeartbeatManage>.Instance.SetNewRefreshTime ();
        }
    }
    #endregion

   
    #region TrySendMessange
    internal class HttpMessage
    {
        internal HttpMessage(string msgName, string url, byte[] byteData, Action<byte[]> onFinish)
        {
            Name = msgName;
            URL = url;
            Bytes = byteData;
            OnFinish = onFinish;
        }

        public WWW WWW { get; set; }
        public Action<byte[]> OnFinish { get; private set; }
        public string Name { get; private set; }
        public string URL { get; private set; }
        public byte[] Bytes { get; private set; }
    }

    IEnumerator TrySendMessange()
    {
        HttpMessage http = null;

        while (true)
        {
            // While offline, the loop waits behind the dialog until the player confirms, then
            // checks reachability again; the queue is left as it is.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                bool isShow = true;
                Action onConfirm = delegate ()
                {
                    isShow = false;
                };
                MessageBoard.Push(GameTools.ToLanguage("InternetNotReachability"), string.Empty, string.Empty, string.Empty, onConfirm, (Action)null, false);
                while (isShow)
                {
                    yield return new WaitForSeconds(1f);
                }
            }
            else if (_messangeList != null && _messangeList.Count > 0)
            {
                http = _messangeList[0];
                // The request body goes out as a POST to the URL stored with the entry, and the
                // yield resumes once the request completes.
                http.WWW = new WWW(http.URL, http.Bytes);
                yield return http.WWW;

                if (!string.IsNullOrEmpty(http.WWW.error))
                {
                    HttpLoadingBoard.Show();
                    Debug.LogWarning("[HTTP]Resend the message!  MsgName = " +
                        http.Name + "\nWWW Error = " + http.WWW.error);
                    http.WWW.Dispose();
                    http.WWW = null;
                    // The counter starts at 0 and is reset after each success, so a request that
                    // keeps failing is sent 11 times (counter 0 to 10) before the dialog appears.
                    if (_currentReconnectionNumber < _reconnectionNumber)
                    {
                        _currentReconnectionNumber++;
                        continue;
                    }
                    else {
                        bool isShow = true;
                        Action onConfirm = delegate ()
                        {
                            _currentReconnectionNumber = 0;
                            isShow = false;
                            // Confirming the final failure drops every queued request and
                            // broadcasts the end-game input.
                            _messangeList.Clear();
                            HttpLoadingBoard.Hidden();
                            Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.ToEndGame);
                        };
                        MessageBoard.Push(GameTools.ToLanguage("InternetNotReachability"), string.Empty, string.Empty, string.Empty, onConfirm, (Action)null, false);
                        while (isShow)
                        {
                            yield return new WaitForSeconds(1f);
                        }
                        _currentReconnectionNumber++;
                        continue;
                    }
                }

                // A successful reply resets the retry counter and hides the loading board shown on
                // failure.
                HttpLoadingBoard.Hidden();
                _currentReconnectionNumber = 0;
                ushort serverMsgID = HttpProtocol.Bytes2Short(http.WWW.bytes);
                // HTTP_ERROR (24000) carries an S2CError instead of the expected reply, and the success
                // callback is not run for it.
                if (serverMsgID == DortaZo.MsgCmdDef.HTTP_ERROR.ToMsgID())
                {
                    // The error payload is the reply minus its message-ID prefix, and it is read
                    // from that prefix's length onward.
                    int errDataLen = http.WWW.bytes.Length - HttpProtocol.MsgIDLength;
                    DortaZo.S2CError error = ProtobufHelper.Deserialize<DortaZo.S2CError>(http.WWW.bytes, errDataLen, HttpProtocol.MsgIDLength);

                    Action onConfirm = HttpProtocol.GetS2CErrorEvent(error.code);
                    MessageBoard.Push(GetErrorCodeInfo(error.code), string.Empty, string.Empty, string.Empty, onConfirm, (Action)null, false);
                    Debug.Log("[HTTP]Function Tips!  MsgName = " + http.Name + "\nError code = " + error.code + "\nServerMsgID = " + serverMsgID);
                }
                else if (http.OnFinish != null)
                {
                    http.OnFinish(http.WWW.bytes);
                }

                // The entry is removed whether the reply was an error or a success, so an error
                // reply is not resent.
                _messangeList.RemoveAt(0);
                http.WWW.Dispose();
                http.WWW = null;
                http = null;

                if (_messangeList == null || _messangeList.Count <= 0)
                {
                    // Fires once when the queue drains and is then cleared, so a listener must
                    // subscribe again for each drain.
                    if (MessageSendOverEvent != null)
                    {
                        MessageSendOverEvent();
                        MessageSendOverEvent = null;
                    }
                }

            }

            // Waits one frame before checking the queue again.
            yield return 0;
        }
    }
    #endregion

    #region IsHttpMsgEmpty
    /// <summary>
    /// Also true while the last request is still in flight, since its entry is removed only after
    /// its reply is handled.
    /// </summary>
    public static bool IsHttpMsgEmpty() {
        return SingletonMonoBehaviour<HttpMessageManager>.Instance._messangeList.Count <= 0;
    }
    #endregion
    #endregion

    #region 辅助方法
    #region GetErrorCodeInfo
    /// <summary>
    /// 获得错误代码信息
    /// </summary>
    private static string GetErrorCodeInfo(DortaZo.ErrorCode code)
    {
        // The enum name serves as the localization key, so an untranslated code shows as whatever
        // ToLanguage returns for that key.
        string key = code.ToString();
        key = GameTools.ToLanguage(key);
        // For example, a code whose value is 5 and a text "Error {0}" give "Error 5".
        if (key.Contains("{0}")) key = string.Format(key, (int) code);
        return key;
    }
    #endregion
    #endregion
}
