/*
 * Shows queued top-of-screen messages one at a time, each sliding in, waiting and sliding out.
 * Push opens the board, appends a MessData and starts Playing unless it is already running.
 * Playing keeps taking the head of _contentDataMap until the list is empty. The close button
 * shortens the current message by zeroing its wait time.
 */
using CUIFrame;
using System.Collections.Generic;
using UnityEngine;
using Summoner;
using ProtoBuf;
using System.Collections;

public class TopMessageBoard : UIBase
{
    [SerializeField]
    Transform _moveRoot;
    [SerializeField]
    GameObject _closeBtn;
    [SerializeField]
    UILabel _contentLabel;
    [SerializeField]
    UISprite _iconSprite;


    [SerializeField]
    Vector3 _startPos;
    [SerializeField]
    Vector3 _endPos;

    List<MessData> _contentDataMap = new List<MessData>();
    bool _isNowPlaying;
    MessData data;

    void Awake()
    {
        UIEventListener.Get(_closeBtn).onClick = go =>
        {
            // Zeroing Time ends the wait on its next check; if pressed during the slide-in, the
            // wait is skipped entirely.
            if (data != null)
            {
                data.Time = 0f;
            }
        };
    }

    public static void Push(string content, bool notifyOnClose = false, float time = 1.2f, bool canClose = false, string iconName = "")
    {
        TopMessageBoard topMessBoard = UIMgr.Open<TopMessageBoard>(UIBoardType.TopMessageBoard);
        if (null != topMessBoard)
        {
            topMessBoard._contentDataMap.Add(new MessData() { Content = content, IconName = iconName, Time = time, CanClose = canClose });
            if (!topMessBoard._isNowPlaying)
            {
                // notifyOnClose only counts for the Push that starts playback; later pushes add
                // their message, but their flag is ignored.
                topMessBoard.StartCoroutine("Playing", notifyOnClose);
            }
        }
    }

    IEnumerator Playing(bool notifyOnClose)
    {
        _isNowPlaying = true;
        while (_contentDataMap.Count > 0)
        {
            _moveRoot.gameObject.SetActive(true);
            data = _contentDataMap[0];
            _closeBtn.SetActive(data.CanClose);
            _contentLabel.text = data.Content;
            _iconSprite.spriteName = data.IconName;
            float time = 0f;
            float playTime = 0.3f;
            while (time < playTime)
            {
                time += Time.deltaTime;
                // Vector3.Lerp clamps its fraction, so overshooting 0.3 s on the last frame still
                // lands exactly on _endPos.
                _moveRoot.localPosition = Vector3.Lerp(_startPos, _endPos, time / playTime);
                yield return 0;
            }
            time = 0f;
            while (time < data.Time)
            {
                time += Time.deltaTime;
                yield return 0;
            }
            time = 0f;
            while (time < playTime)
            {
                time += Time.deltaTime;
                _moveRoot.localPosition = Vector3.Lerp(_endPos, _startPos, time / playTime);
                yield return 0;
            }
            // Cleared before removal so a close click between messages has no effect.
            data = null;
            _contentDataMap.RemoveAt(0);
            _moveRoot.gameObject.SetActive(false);
            yield return 0;
        }
        if (notifyOnClose)
        {
            // Sent once after the whole queue drains, not after each message.
            Messenger.Broadcast(MsgName.GameUIShowManager_OnFinish.ToName());
        }

        _moveRoot.gameObject.SetActive(false);
        _isNowPlaying = false;
    }

    /// <summary>
    /// One queued message: its text, icon sprite name, seconds to stay shown, and whether the close
    /// button is offered.
    /// </summary>
    private class MessData
    {
        public string Content;
        public string IconName;
        public float Time;
        public bool CanClose;
    }
}
