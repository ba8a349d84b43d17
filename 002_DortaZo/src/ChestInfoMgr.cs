/*
 * Keeps the index of the chest shown in ChestInfoBoard and carries out that board's actions. Open
 * checks the index against the chest list in GameMgr, stores it, and only then opens the board, so
 * the board's Init reads the chosen chest through ChestData. The button events send the unlock or
 * open request for the stored index and close the board. The open-now path first checks the
 * player's funds in the currency named by the open-cost type.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChestInfoMgr : Singleton<ChestInfoMgr>
{
    /// <summary>
    /// Set only by Open, and only after the lookup succeeds, so a failed Open keeps the previous
    /// chest.
    /// </summary>
    private int _chestIndex;
    public int ChestIndex { get { return _chestIndex; } }
    public BattleChestData ChestData
    {
        get
        {
            // Looked up on every access instead of cached, so it reflects changes to the GameMgr
            // chest list made after Open.
            return SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetData<BattleChestData>(_chestIndex);
        }
    }
    public void Open(int index)
    {
        BattleChestData chestData = SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetData<BattleChestData>(index);
        if (chestData == null)
        {
            Debug.LogError("[Error]ChestInfoMgr::Open. chestData is not exist!");
            return;
        }
        _chestIndex = index;
        UIMgr.Open(UIBoardType.ChestInfoBoard);
    }
    public void Close()
    {
        UIMgr.Close(UIBoardType.ChestInfoBoard);
    }
    public List<BattleChestData> BattleChestList
    {
        get
        {
            return SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetDataList<BattleChestData>();
        }
    }
    /// <summary>
    /// 是否存在宝箱正在开启。
    /// </summary>
    /// <returns></returns>
    public bool IsAnyChestOpening()
    {
        bool isAnyChestOpening = false;
        List<BattleChestData> chestList = BattleChestList;
        // Stops at the first chest with time left. An empty list gives false.
        for (int i = 0, length = chestList.Count; i < length; ++i)
        {
            if (chestList[i].ChestTimer.TimeRemaining > 0)
            {
                isAnyChestOpening = true;
                break;
            }
        }
        return isAnyChestOpening;
    }
    /// <summary>
    /// 获取正在开启的宝箱索引。
    /// </summary>
    /// <returns></returns>
    public List<int> GetOpeningChestIndex()
    {
        var chestDataList = SingletonMonoBehaviour<GameMgr>.Instance.BattleChestDataList.GetDataList<BattleChestData>();
        var chestIndexList = new List<int>();
        for (int i = 0, length = chestDataList.Count; i < length; ++i)
        {
            if (chestDataList[i].ChestTimer.TimeRemaining > 0)
            {
                // Collects chest IDs, not list positions. The result is empty when nothing is
                // counting down.
                chestIndexList.Add(chestDataList[i].ID);
            }
        }
        return chestIndexList;
    }
    /// <summary>
    /// 解锁事件。
    /// </summary>
    public void UnlockBtnEvent()
    {
        HttpProtocol.Send_C2SOpenBattleChestUnlock(_chestIndex);
        Close();
    }
    /// <summary>
    /// 立刻打开事件。
    /// </summary>
    public void OpenNowBtnEvent()
    {
        // If the cost is affordable, a confirmation board opens and its callback sends the
        // request. If funds are short, a message appears whose button jumps to the shop's gold or
        // gems area. Any other cost type does nothing except close.
        ItemDropType openCostType = (ItemDropType)SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.OpenChestCostType_I);
        switch (openCostType)
        {
            case ItemDropType.Gold:
                if (IsEnoughOpenChestByGold())
                {
                    OpenChestBoard.Show(ChestData.ChestID, () =>
                    {
                        // The closure reads _chestIndex when the confirmation is accepted, not
                        // when the closure is built. A later Open before that point therefore
                        // changes which chest is sent.
                        HttpProtocol.Send_C2SOpenBattleChestGems(_chestIndex);
                    });
                }
                else
                {
                    MessageBoard.Push(
                        LocalizationManager.Out_of_Gold_Details,
                        LocalizationManager.Out_of_Gold_Title,
                        LocalizationManager.Out_of_Gems_Button,
                        string.Empty,
                        () =>
                        {
                            Singleton<LobbyShoppingBoardManager>.Instance.MoveToBuyGoldArea();
                        },
                        null,
                        true);
                }
                break;
            case ItemDropType.Gems:
                if (IsEnoughOpenChestByGems())
                {
                    OpenChestBoard.Show(ChestData.ChestID, () =>
                    {
                        HttpProtocol.Send_C2SOpenBattleChestGems(_chestIndex);
                    });
                }
                else
                {
                    MessageBoard.Push(LocalizationManager.Out_of_Gems_Details, LocalizationManager.Out_of_Gems_Title, LocalizationManager.Out_of_Gems_Button, string.Empty, () =>
                    {
                        Singleton<LobbyShoppingBoardManager>.Instance.MoveToBuyGemsArea();
                    }, null, true);
                }
                break;
        }
        // Runs in every case, so the info board closes while the confirmation or the message is
        // still showing.
        Close();
    }
    /// <summary>
    /// 获取立刻开启所需费用文字的颜色(开启方式为金币或钻石)。
    /// </summary>
    /// <returns></returns>
    public Color GetOpenNowLabelColor()
    {
        ItemDropType openCostType = (ItemDropType)SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.OpenChestCostType_I);
        switch (openCostType)
        {
            case ItemDropType.Gold:
                // Red marks a cost the player cannot pay. Unknown cost types stay white.
                return IsEnoughOpenChestByGold() ? Color.white : Color.red;
            case ItemDropType.Gems:
                return IsEnoughOpenChestByGems() ? Color.white : Color.red;
            default:
                return Color.white;
        }
    }
    /// <summary>
    /// 是否足够支付宝箱立刻开启所需费用。
    /// </summary>
    /// <returns></returns>
    private bool IsEnoughOpenChest()
    {
        ItemDropType openCostType = (ItemDropType)SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.OpenChestCostType_I);
        switch (openCostType)
        {
            case ItemDropType.Gold:
                return IsEnoughOpenChestByGold();
            case ItemDropType.Gems:
                return IsEnoughOpenChestByGems();
            default:
                // Unknown cost types count as not affordable.
                return false;
        }
    }
    /// <summary>
    /// 是否足够购买宝箱开启所需钻石。
    /// </summary>
    /// <returns></returns>
    private bool IsEnoughOpenChestByGems()
    {
        int gems = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gems_I);
        // An equal amount counts as enough.
        return gems >= ChestData.GetTimeCostGems();
    }
    /// <summary>
    /// 是否足够购买宝箱开启所需金币。
    /// </summary>
    /// <returns></returns>
    private bool IsEnoughOpenChestByGold()
    {
        int gold = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I);
        return gold >= ChestData.GetTimeCostGems();
    }
}
