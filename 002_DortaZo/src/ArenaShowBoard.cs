/*
 * Plays the arena unlock movie for an arena level and then closes itself. Instance opens the board
 * through UIMgr when the static field is null. Show stores the level and the notify flag on it,
 * binds a background click, and starts the coroutine. Both the coroutine's end and the background
 * click go through OnClose. OnClose can broadcast GameUIShowManager_OnFinish, stops the coroutine,
 * clears the instance and closes the board, so the next Show opens a new one.
 */
using UnityEngine;

/// <summary>
/// 竞技场进阶动画
/// </summary>
public class ArenaShowBoard : CUIFrame.UIBase
{
    [SerializeField]
    private GameObject _background;

    [SerializeField]
    private UILabel _testLabel;
    private int _arenaLevel;
    private bool _notifyOnClose;

    private const string _path = "Prefab/ArenaStoryShow/";

    private static ArenaShowBoard _instance;
    public static ArenaShowBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<ArenaShowBoard>(UIBoardType.ArenaShowBoard);
            }
            return _instance;
        }
    }

    public static void Show(int areanLevel, bool notifyOnClose = false)
    {
        Instance._notifyOnClose = notifyOnClose;
        Instance._arenaLevel = areanLevel;
        Instance.SetBtnEvnet();
        Instance.PlayAnimation(areanLevel);
    }

    void SetTestLabel(int arenaLevel)
    {
        _testLabel.text = "这是竞技场" + arenaLevel + "的动画";
    }

    void LoadPerfab()
    {
        string perfabName = "ArenaStoryShow_" + _arenaLevel;
        Transform animationObj = GameTools.LoadPrefab<Transform>(_path + perfabName, perfabName);
        animationObj.parent = transform;
        animationObj.localScale = Vector3.one;
    }

    void SetBtnEvnet()
    {
        UIEventListener.Get(_background).onClick = (go) =>
        {
            OnClose();
        };
    }

    void OnClose()
    {
        // The broadcast happens only when Show was called with notifyOnClose true.
        if (Instance._notifyOnClose)
        {
            Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.GameUIShowManager_OnFinish));
        }

        // Stopping by string matches the string-based StartCoroutine in PlayAnimation; the method
        // name must stay the same in both places.
        StopCoroutine("PlayPreambleAnimation");
        // Cleared before closing so the next Instance access opens a new board.
        _instance = null;
        UIMgr.Close(UIBoardType.ArenaShowBoard);
    }

    void PlayAnimation(int arenaLevel)
    {
        StartCoroutine("PlayPreambleAnimation", arenaLevel);
    }

    System.Collections.IEnumerator PlayPreambleAnimation(int arenaLevel)
    {
        // The file name is built from the level, so level 3 plays "Unlock_Arena_3.mp4"; Hidden
        // mode shows no playback controls.
        Handheld.PlayFullScreenMovie("Unlock_Arena_" + arenaLevel + ".mp4", Color.black, FullScreenMovieControlMode.Hidden);
        yield return new WaitForEndOfFrame();
        // Reached one frame-end after the movie call, so the board closes and notifies once
        // playback has returned.
        OnClose();
    }
}
