/*
 * Holds the ranking window's state: the selected tab, live views of the three ranking lists kept
 * in GameMgr, and the season countdown. It also opens and closes the board. Tab changes and each
 * countdown tick go out as Messenger broadcasts that RankingBoard listens for.
 */
using System.Collections.Generic;
using NewTimer;
using Summoner;

public class RankingMgr : SingletonObserver<RankingMgr>
{
    private RankingType _rankingType;

    public List<RankPlayerInfo> RankingList
    {
        get
        {
            // Each read fetches the list from GameMgr's data map again, so callers that use it
            // several times fetch it once into a local, as RankingBoard does.
            return SingletonMonoBehaviour<GameMgr>.Instance.RankPlayerInfoDataMap.GetDataList<RankPlayerInfo>();
        }
    }

    public List<RankFamilyInfo> GuildRankingList
    {
        get
        {
            return SingletonMonoBehaviour<GameMgr>.Instance.RankFamilyInfoDataMap.GetDataList<RankFamilyInfo>();
        }
    }

    public List<RankLastPlayerInfo> LastRankingList
    {
        get
        {
            return SingletonMonoBehaviour<GameMgr>.Instance.RankLastPlayerInfoDataMap.GetDataList<RankLastPlayerInfo>();
        }
    }

    //设置赛季的倒计时
    public void SetRankingTimer(float timeLength)
    {
        // A length of zero or less broadcasts -1 instead of starting a timer, which RankingBoard
        // treats as no season time left.
        if (timeLength <= 0)
        {
            Messenger<float>.Broadcast(GameTools.ToName(MsgName.RankingBoard_SeasonTimer),-1);
            return;
        }
        // The timer is keyed by name, and its ticks broadcast the remaining time. RefreshData,
        // which requests all three rankings again, is passed as its other callback.
        NewTimer.Timer.RefreshTimer("Timer::RaningTimer", timeLength, delegate(double timeRemaining)
        {
            Messenger<float>.Broadcast(GameTools.ToName(MsgName.RankingBoard_SeasonTimer), (float)timeRemaining);
            }, RefreshData);
    }

    private void RefreshData()
    {
        HttpProtocol.Send_C2SRankingPlayerView();
        HttpProtocol.Send_C2SRankingFamilyView();
        HttpProtocol.Send_C2SRankingLastPlayerView();
    }

    public RankingType RankingType
    {
        get
        {
            return _rankingType;
        }
        set
        {
            // Broadcasts on every assignment, even of the same value, so callers check the current
            // type before setting it.
            _rankingType = value;
            Messenger<RankingType>.Broadcast(GameTools.ToName(MsgName.RankingBoard_TabChange), _rankingType);
        }
    }


    public void Open()
    {
        // Data is requested before the board opens; the board redraws when the matching
        // data-change messages arrive.
        HttpProtocol.Send_C2SRankingLastPlayerView();
        HttpProtocol.Send_C2SRankingPlayerView();
        HttpProtocol.Send_C2SRankingFamilyView();
        UIMgr.Open(UIBoardType.RankingBoard);
    }

    public void Close()
    {
        UIMgr.Close(UIBoardType.RankingBoard);
        // Because the maps are cleared after closing, the next Open shows empty lists until new
        // responses arrive.
        SingletonMonoBehaviour<GameMgr>.Instance.RankFamilyInfoDataMap.Clear();
        SingletonMonoBehaviour<GameMgr>.Instance.RankLastPlayerInfoDataMap.Clear();
        SingletonMonoBehaviour<GameMgr>.Instance.RankPlayerInfoDataMap.Clear();
    }
}
