/*
 * Sends a socket heartbeat once a minute and watches for a 1200-second stretch without
 * SetNewRefreshTime. When that stretch passes, it shows an error board whose confirm action ends
 * the game. Both checks run only when Update is called each frame from outside.
 */
using UnityEngine;
using Summoner;

public class HeartbeatManage : Singleton<HeartbeatManage>
{
    #region 心跳
    const float HeartbeatTime = 60f;
    /// <summary>
    /// Starting at 0 makes the first Update send a heartbeat at once.
    /// </summary>
    float CurrentHeartbeatTime = 0;
    #endregion
    #region 战斗状态

    const float RefreshTime = 1200f;
    /// <summary>
    /// Until the first SetNewRefreshTime call, this deadline is game time 1200, not 1200 seconds
    /// from now.
    /// </summary>
    float CurrentRefreshTime = 1200f;

    #endregion
    public void Update()
    {
        // The flag set by SetNewRefreshTime is consumed here, moving the deadline to 1200 seconds
        // after this frame.
        if (IsNewRefresh)
        {
            IsNewRefresh = false;
            CurrentRefreshTime = Time.time + RefreshTime;
        }
        //心跳  
        if (Time.time > CurrentHeartbeatTime)
        {
            CurrentHeartbeatTime = Time.time + HeartbeatTime;
            SingletonMonoBehaviour<SocketClient>.Instance.SendHeartbeat();
        }

        //超时
        if (!IfTimeOut && Time.time > CurrentRefreshTime)
        {
            // IfTimeOut blocks further boards until the confirm action clears it and sets a fresh
            // deadline.
            IfTimeOut = true;
            System.Action e = () =>
            {
                Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.ToEndGame);
                IfTimeOut = false;
                CurrentRefreshTime = Time.time + RefreshTime;
            };
            MessageBoard.Push(GameTools.ToLanguage("Socket_Error_2"), "", "", "", e, null, false);
        }
    }
    bool IfTimeOut = false;


    public void SetNewRefreshTime()
    {
        IsNewRefresh = true;
    }

    bool IsNewRefresh=false;
}
