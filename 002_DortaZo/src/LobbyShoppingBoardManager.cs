/*
 * Supplies the shop board with its data and navigation, reading card, monthly card, chest, gem and
 * gold lists from GameMgr and sorting the card and gem lists before returning them. Setting
 * refresh data or the new-card flag broadcasts a message, so listeners such as the board redraw
 * without being called directly. The shop timer broadcasts the remaining time on each tick and
 * asks the server for a card refresh when it runs out. The Move methods open the board when needed
 * and then broadcast a scroll request to it.
 */
using System.Collections.Generic;
using CUIFrame;
using DortaZo;
using UnityEngine;

public class LobbyShoppingBoardManager : Singleton<LobbyShoppingBoardManager>,IShoppingArea
{
    #region implement interface IShoppingArea

    private DortaZo.MallRefresh _mallCardRefreshData;
    public DortaZo.MallRefresh MallCardRefreshData
    {
        get { return _mallCardRefreshData; }
        // Broadcasts on every assignment, including null or an unchanged value, and the board then
        // reruns RefreshShoppingCardRefresh.
        set
        {
            _mallCardRefreshData = value;
            Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.ShoppingArea_RefreshMallCardRefreshData));
        }
    }

    private bool _mallCardNewCheck;
    public bool MallCardNewCheck
    {
        get
        {
            return _mallCardNewCheck;
        }
        // Each assignment broadcasts a red point event for the Shop function.
        set
        {
            _mallCardNewCheck = value;
            Summoner.Messenger<FunctionType>.Broadcast(MsgName.RedPointEvent.ToString(), FunctionType.Shop);
        }
    }

    public void Close()
    {
        UIMgr.Close(UIBoardType.LobbyShoppingBoard);
        // Activity data is re-initialised each time the board is closed through this method.
        SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.InitActivityData();
    }

    /// <summary>
    /// Sets the shop timer.
    /// </summary>
    /// <param name="timeLength">Time length.</param>
    public void SetShopTimer(float timeLength)
    {
        // The timer runs under a fixed name. Each tick broadcasts the remaining seconds to the
        // board's RefreshMallCardTimer, and the timeout sends the card refresh request with
        // argument 1.
        NewTimer.Timer.RefreshTimer("Timer::MallCardTimer",
            timeLength,
            (timeRemaining) =>
            {
                Summoner.Messenger<float>.Broadcast(GameTools.ToName(MsgName.ShoppingArea_RefreshMallCardTime), (float)timeRemaining);
            }, //OnTimer
            () =>
            {
                HttpProtocol.Send_C2S_MallCardRefresh(1);
            }           //OnTimeOut
        );
    }


    /// <summary>
    /// Gets the shopping card data list.
    /// </summary>
    /// <value>The shopping card data list.</value>
    public List<ObjectData> ShoppingCardDataList
    {
        get
        {
            List<ObjectData> rs = SingletonMonoBehaviour<GameMgr>.Instance.MallCardData.GetDataList<ObjectData>();
            // Null entries sort first; the rest sort by ascending Quality_I and then by ascending
            // TID. For example, qualities 2, 1, 1 with TIDs 5, 9, 3 end up ordered TID 3, TID 9,
            // TID 5.
            rs.Sort((data1, data2) =>
            {
                if (data1 == null && data2 == null)
                {
                    return 0;
                }
                if (data1 == null)
                {
                    return -1;
                }
                if (data2 == null)
                {
                    return 1;
                }
                int quality1 = data1.QueryInt(GameTools.ToName(DisplayType.Quality_I));
                int quality2 = data2.QueryInt(GameTools.ToName(DisplayType.Quality_I));
                if (quality1 != quality2)
                {
                    return quality1.CompareTo(quality2);
                }
                else
                {
                    int costType1 = data1.QueryInt(GameTools.ToName(DisplayType.TID));
                    int costType2 = data2.QueryInt(GameTools.ToName(DisplayType.TID));
                    return costType1.CompareTo(costType2);
                }
            });
            return rs;
        }
    }

    public List<ObjectData> ShoppingMonthlyCardDataList
    {
        get
        {
            return SingletonMonoBehaviour<GameMgr>.Instance.MonthlyMallCardDatas.GetDataList<ObjectData>();
        }
    }

    public List<ObjectData> ShoppingChestsDataList
    {
        get { return SingletonMonoBehaviour<GameMgr>.Instance.MallChestData.GetDataList<ObjectData>(); }
    }

    public List<MallMoneyData> ShoppingGemsDataList
    {
        get
        {
            List<MallMoneyData> rs = SingletonMonoBehaviour<GameMgr>.Instance.GemsDataList.GetDataList<MallMoneyData>();
            // Gem offers are ordered by ascending PriceCount.
            rs.Sort((data1,data2)=>{
                return data1.PriceCount.CompareTo(data2.PriceCount);
            });
            return rs;
        }
    }

    public List<MallMoneyData> ShoppingGoldDataList
    {
        get { return SingletonMonoBehaviour<GameMgr>.Instance.GoldDataList.GetDataList<MallMoneyData>(); }
    }

    public void MoveToBuyGoldArea()
    {
        // Does nothing if the Shop function is closed. Otherwise the board is opened if needed,
        // and the broadcast then reaches LobbyShoppingBoard, which subscribes to it in
        // UpdateEvent.
        if (!Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Shop", true))
        {
            return;
        }
        if (!UIManager.Instance.IsOpen(UIBoardType.LobbyShoppingBoard))
        {
            UIMgr.Open(UIBoardType.LobbyShoppingBoard);
        }
        Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.ShoppingArea_RefreshPositionToGold));
    }

    public void MoveToBuyGemsArea()
    {
        if (!Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Shop", true))
        {
            return;
        }
        if (!UIManager.Instance.IsOpen(UIBoardType.LobbyShoppingBoard))
        {
            UIMgr.Open(UIBoardType.LobbyShoppingBoard);
        }
        Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.ShoppingArea_RefreshPositionToGems));
    }

    public void MoveToBuyMonthlyPackageArea()
    {
        if (!Singleton<FunctionOpenManager>.Instance.GetFunctionIsOpen("Shop", true))
        {
            return;
        }
        if (!UIManager.Instance.IsOpen(UIBoardType.LobbyShoppingBoard))
        {
            UIMgr.Open(UIBoardType.LobbyShoppingBoard);
        }
        Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.ShoppingArea_RefreshPositionToMonthlyPaceage));
        
    }

    #endregion

   

}
