/*
 * Keeps the card-deck screen's selection and sort state as a singleton and turns slot and button
 * clicks into team changes. Most values are read through GameMgr rather than stored: the current
 * team, the battle team list, the owned card lists in the chosen order and the card data. The
 * setters for sort type, selected card and the card picked for use each broadcast a message so
 * views can refresh. Placing a card takes two steps: OnClickDownBtn marks the card, then a later
 * OnClickCardSlot on a deck slot sends it to the server and updates GameMgr.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 2级卡组界面：控制 增幅，升级，1级卡组界面的打开和关闭的界面管理类
/// </summary>
public class LobbyCardBoardManager : Singleton<LobbyCardBoardManager> 
{
    /// <summary>
    /// Order in which owned cards are listed. Its int value is stored in PlayerPrefs under
    /// LobbyCardBoardSortType.
    /// </summary>
    public enum SortType
    { 
        Arena,
        Rarity,
        Cost
    }

    SortType _hasCardSortType;
    public SortType HasCardSortType
    {
        get { return _hasCardSortType; }
        set
        {
            // Before switching, maps each card ID in the last fetched owned list to its index,
            // exposed through OldHasCardIDs to listeners of the sort-change broadcast. This needs
            // CurrentHasCardIDs to have been read at least once, since that getter is the only
            // place _currentHasCardIDs is assigned. A duplicated ID keeps its last index.
            _oldHasCardIDs = new Dictionary<int, int>();

            for (int i = 0, size = _currentHasCardIDs.Count; i < size; i++)
            {
                _oldHasCardIDs[_currentHasCardIDs[i]] = i;
            }


            _hasCardSortType = value;
            // Saved before the broadcast, so InitSortType restores this choice later.
            PlayerPrefs.SetInt("LobbyCardBoardSortType", (int)_hasCardSortType);
            Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.CardsArea_HasCardSortChange));
        }
    }

    public bool CancelDrag { set; get; }

    // 大的CCS脚本运行的Item1ID和Item2ID，选择cardslot时用
    public int UpItemID {get; set;}
    public int DownItemID {get; set;}

    /// <summary>
    /// 初始化游戏数据时，
    /// </summary>
    public void InitData()
    {
        // Assigning the team sends a request only when it differs from GameMgr's value. Both
        // assignments clear the card selection through the setters.
        CurrentTeamID = 1;
        CurrentSelectCardID = -1;
    }

    /// <summary>
    /// 设定当前队伍
    /// </summary>
    public int CurrentTeamID
    {
        get
        {
            // There is no local copy: the value always comes from GameMgr. The setter only sends
            // the select-team request and clears the selection, so reads follow whatever GameMgr
            // holds.
            return SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.CurTeamID_I);
        }
        set
        {
            if (CurrentTeamID != value)
            {
                HttpProtocol.Send_C2S_SelectTeam(value);
                CurrentSelectCardID = -1;
            }
        }
    }

    /// <summary>
    /// 初始化排序
    /// </summary>
    public void InitSortType()
    { 
        // A key that was never saved reads as 0, which is Arena. The field is set directly, so no
        // snapshot or broadcast happens here.
        int cardSortType = PlayerPrefs.GetInt("LobbyCardBoardSortType");
       _hasCardSortType = (SortType)cardSortType;
    }

    /// <summary>
    /// 选择上阵的CardID
    /// </summary>
    int _selectUseCardID;
    public int SelectUseCardID
    {
        get { return _selectUseCardID; }
        // Broadcasts on every assignment, even when the value is unchanged. OnClickCardSlot treats
        // values of 0 or less as nothing picked.
        set { _selectUseCardID = value; Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.CardsArea_OnClickUseCard)); }
    }

    /// <summary>
    /// 升级，未拥有的卡牌列表 CardsData
    /// </summary>
    public List<CardData> NotHasCards { get { return SingletonMonoBehaviour<GameMgr>.Instance.GetNotHasCardDataList(); } }

    /// <summary>
    /// 当前选择的卡片
    /// </summary>
    public int _currentSelectCardID;
    public int CurrentSelectCardID
    {
        get { return _currentSelectCardID; }
        set 
        {
            // Broadcasts on every assignment. Throughout this class, -1 means no selection.
            _currentSelectCardID = value;
            Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.CardsArea_SelectCardChange));
        }
    }

    /// <summary>
    /// 当前战斗卡片唯一ID列表，去除了不存在的  List<CardID>
    /// </summary>
    public List<int> CurrentBattleCardIDs
    {
        get { return SingletonMonoBehaviour<GameMgr>.Instance.GetTeamInfo(CurrentTeamID); }
    }

    /// <summary>
    /// 当前拥有卡片的ID列表  List<CardID>
    /// </summary>
    List<int> _currentHasCardIDs;
    public List<int> CurrentHasCardIDs 
    {
        get 
        {
            // Re-fetched from GameMgr on every read and cached in _currentHasCardIDs for the
            // sort-type setter. An unknown sort value falls back to arena order.
            switch (_hasCardSortType)
            {
                case SortType.Arena:
                    _currentHasCardIDs = SingletonMonoBehaviour<GameMgr>.Instance.GetHasCardIDsByArena(CurrentTeamID);
                    break;
                case SortType.Rarity:
                    _currentHasCardIDs = SingletonMonoBehaviour<GameMgr>.Instance.GetHasCardIDsByRarity(CurrentTeamID);
                    break;
                case SortType.Cost:
                    _currentHasCardIDs = SingletonMonoBehaviour<GameMgr>.Instance.GetHasCardIDsByCost(CurrentTeamID);
                    break;
                default:
                    _currentHasCardIDs = SingletonMonoBehaviour<GameMgr>.Instance.GetHasCardIDsByArena(CurrentTeamID);
                    break;
            }
            return _currentHasCardIDs; 
        } 
    }
    
    Dictionary<int, int> _oldHasCardIDs;
    public Dictionary<int, int> OldHasCardIDs 
    {
        get { return _oldHasCardIDs; }
    }

    /// <summary>
    /// 关闭当前界面
    /// </summary>
    public void Close()
    {
        UIMgr.Close(UIBoardType.LobbyCardBoard);
    }

    /// <summary>
    /// 当点击具体卡片后，选择卡片，根据当前状态切换卡片信息组件的显示
    /// </summary>
    /// <param name="cardID"></param>
    public void OnClickCardSlot(int cardID, int index = -1)
    {
        // 用上阵按钮点击（卡组的格子，index >= 0）
        if (SelectUseCardID > 0 && SelectUseCardID != cardID && cardID >= 0 && index >= 0)
        {
            // Example: with card 7 picked for use, clicking the deck slot at index 2 that shows
            // card 3 sends UseCard(team, 7, 2), writes 7 into GameMgr's team at index 2 and clears
            // both selections. Clicking the slot that already holds 7 fails the cardID test and
            // falls to the cancel branch.
            HttpProtocol.Send_C2S_UseCard(CurrentTeamID, SelectUseCardID, index);
            SingletonMonoBehaviour<GameMgr>.Instance.SetTeamInfo(CurrentTeamID, index, SelectUseCardID);
            CurrentSelectCardID = -1;
            SelectUseCardID = -1;
        }
        // 点击空格子，或上阵时点了卡组外的卡牌，则取消
        else if (cardID < 0 || SelectUseCardID > 0)
        {
            // Reached for an empty slot (negative cardID), or while a use is pending when the
            // click misses the deck (index below 0) or hits the same card. It clears both
            // selections and both item IDs.
            CurrentSelectCardID = -1;
            SelectUseCardID = -1;
            UpItemID = 0;
            DownItemID = 0;
        }
        // 选择与取消选择
        else if (CurrentSelectCardID == cardID)
        {
            // Clicking the selected card again deselects it, and clicking any other card makes it
            // the selection.
            CurrentSelectCardID = -1;
        }
        else
        {
            CurrentSelectCardID = cardID;
        }
    }


    /// <summary>
    /// 得到当前卡片的上方按钮是升级还是信息
    /// </summary>
    /// <param name="cardID"></param>
    /// <param name="btnName"></param>
    /// <returns></returns>
    public bool GetUpBtenName(int cardID,out string btnName, out string costMoney)
    {
        btnName = string.Empty;
        costMoney = string.Empty;
        CardData cardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID);
        // The button reads as upgrade when owned copies reach the threshold, for example 10 of 10.
        // A threshold of 0 never counts as upgradable.
        bool isUpgrade = cardData.Number >= cardData.UpgradeNumger && cardData.UpgradeNumger != 0;
        btnName = isUpgrade ? LocalizationManager.GENERAL_BTN_UPGRADE : GameTools.ToLanguage("GENERAL_BTN_INFO");
        // Becomes "-1" when no rarity data is found for the card.
        costMoney = GetUpgradeCostMoney(cardData).ToString();
        return isUpgrade;
    }

    public int GetUpgradeCostMoney(CardData cardData)
    {
        TD_RarityData rData = TD_RarityDataManage.Instance.GetTD_RarityDataByCardsData(cardData);
        if (rData == null)
        {
            Debug.LogError("[Error]LobbyPage2Manager::GetUpgradeCostMoney. rData is not exist!");
            return -1;
        }
        return rData.UpgradeCost;
    }

    /// <summary>
    /// 得到下方按钮名
    /// </summary>
    /// <returns></returns>
    public string GetDownBtenName()
    {
        return LocalizationManager.GENERAL_BTN_USE;
    }

    /// <summary>
    /// 卡片信息弹出框，点击升级按钮，打开卡片信息界面
    /// </summary>
    /// <param name="cardID"></param>
    /// <param name="pos"></param>
    public void OnClickUpBtn(int cardID,Vector3 pos)
    {
        // Opens the card info board at pos and drops the current selection.
        CardInfoBoard.Show(SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID), pos, true,false,true);
        CurrentSelectCardID = -1;
    }

    /// <summary>
    /// 卡片信息弹出框，点击使用按钮
    /// </summary>
    /// <param name="cardID"></param>
    public void OnClickDownBtn(int cardID)
    {
        // Starts the two-step placement: the next deck-slot click in OnClickCardSlot places this
        // card.
        SelectUseCardID = cardID;
        DownItemID = cardID;
    }

    /// <summary>
    /// 得到当前卡片的数据
    /// </summary>
    /// <param name="cardID"></param>
    /// <returns></returns>
    public CardData GetCardData(int cardID)
    {
        return SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(cardID);
    }

    /// <summary>
    /// 取消选中状态
    /// </summary>
    public void CancelSelect()
    {
        UpItemID = 0;
        DownItemID = 0;
        // With cardID -1 this takes the cancel branch of OnClickCardSlot, which clears both
        // selections before the cancel broadcast.
        OnClickCardSlot(-1, -1);
        Summoner.Messenger.Broadcast(GameTools.ToName(MsgName.CardsArea_CancelSelect));
    }


    /// <summary>
    /// 接受广播，刷新滚动列表位置
    /// </summary>
    /// <param name="targetTran"></param>
    public void RefreshScrollViewPosition(Transform targetTran)
    {
        Summoner.Messenger<Transform>.Broadcast(GameTools.ToName(MsgName.CardsArea_RefreshScrollViewPosition), targetTran);
    }

    /// <summary>
    /// 计算当前队伍的平均费用, 准备生命血条作为基础, 除生命血条外的其他卡片费用要结合生命血条来计算.
    /// </summary>
    /// <returns></returns>
    public float CurrentTeamCost()
    {
        float cost = 0f;

        // 血条
        List<CardData> mirrorCards = new List<CardData>();
        // 其余卡片
        List<CardData> otherList = new List<CardData>();

        List<int> teamCardIDs = SingletonMonoBehaviour<GameMgr>.Instance.GetTeamInfo(CurrentTeamID);
        for (int i = 0, size = teamCardIDs.Count; i < size; i++)
        {
            CardData cardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(teamCardIDs[i]);
            if (cardData == null)
                continue;

            // Cards whose table type is Mirroring are priced from the other cards. Card IDs with
            // no CardData are skipped.
            if ((CardType)cardData.TdCardData.CardType == CardType.Mirroring)
                mirrorCards.Add(cardData);
            else
                otherList.Add(cardData);
        }

        // 存在血条
        if (mirrorCards.Count > 0)
        {
            // Each Mirroring card counts as the others' average plus 1. Example: others cost 3 and
            // 5 with one Mirroring card, so the average is 4 and that card counts 5; the total 8 +
            // 5 = 13 over 3 cards gives about 4.33. With only Mirroring cards the average is 0, so
            // the result is exactly 1.
            float averageCost = GetAverageCost(otherList);
            float gridCost = averageCost;
            gridCost = (gridCost + 1f) * mirrorCards.Count;

            cost = GetAllCost(otherList);
            cost += gridCost;
            // The divisor is never 0 here because mirrorCards is non-empty.
            cost /= (mirrorCards.Count + otherList.Count);
        }
        // 不存在血条
        else 
        {
            // With no Mirroring cards this is the plain average of the rest, and 0 for an empty
            // team.
            cost = GetAverageCost(otherList);
        }

        return cost;
    }

    /// <summary>
    /// Plain sum of table costs, 0 for an empty list.
    /// </summary>
    float GetAllCost(List<CardData> list)
    {
        float cost = 0f;
        for (int i = 0, size = list.Count; i < size; i++)
        {
            cost += list[i].TdCardData.Cost;
        }

        return cost;
    }

    float GetAverageCost(List<CardData> list)
    {
        float cost = 0f;
        for (int i = 0, size = list.Count; i < size; i++)
        {
            cost += list[i].TdCardData.Cost;
        }
        // An empty list gives 0 instead of dividing by zero.
        cost = list.Count == 0 ? 0f : cost / list.Count;
        return cost;
    }
}
