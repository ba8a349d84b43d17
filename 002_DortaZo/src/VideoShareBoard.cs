/*
 * Dialog for sharing a recorded match: Show opens the board on first use through the static
 * Instance, stores the record and wires the share button and background mask. Sharing shows a tip,
 * closes the board, replaces filtered words in the trimmed input with '*' and sends the record
 * with that text through SocketClient.
 */
using UnityEngine;
using DortaZo;
using System;

public class VideoShareBoard : CUIFrame.UIBase
{
    [SerializeField]
    private UIInput input_content;

    [SerializeField]
    private GameObject btn_share;

    [SerializeField]
    private GameObject mask;

    private static string s;
    private static VideoShareBoard _instance;

    private static VideoShareBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<VideoShareBoard>(UIBoardType.VideoShareBoard);
            }
            return _instance;
        }
    }

    private RecordTitleData _data;

    public static void Show(RecordTitleData data)
    {
        Instance._data = data;
        Instance.SetBtn(Instance._data);
    }

    private void SetBtn(RecordTitleData data)
    {
        // The handler captures the record passed to this Show call, replacing any handler from an
        // earlier call.
        UIEventListener.Get(btn_share).onClick = (go) =>
        {
            MessageTips.Show("分享成功");
            UIMgr.Close(UIBoardType.VideoShareBoard);
            string content = GameTools.g_TrieFilter.Replace(input_content.value.Trim(), '*');
            SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_RecordShare(data, content);
        };
        // Tapping the mask closes the board without sending anything.
        UIEventListener.Get(mask).onClick = (go) =>
        {
            UIMgr.Close(UIBoardType.VideoShareBoard);
        };
    }
}
