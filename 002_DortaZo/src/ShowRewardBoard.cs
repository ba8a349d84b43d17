/*
 * Shows a list of gold, gem and card rewards on a board and plays the matching collect effects
 * when it closes. Show can be called directly, or through the ShowReward_Show message once
 * UpdateShowRewardEvent(true) has registered it. Show pauses lobby top refresh and finds card
 * rewards that overflow a card's maximum. It then binds the close button, fills one ShowRewardItem
 * per reward and queues gold and gem effects. Closing runs those effects, shows the overflow tips,
 * releases the board and resumes refresh.
 */
using UnityEngine;
using Summoner;
using System.Collections.Generic;
using System;
using DortaZo;
public class ShowRewardItem : MonoBehaviour
{
    [SerializeField]
    UISprite _icon;

    [SerializeField]
    UILabel _countLabel;

    [SerializeField]
    UILabel _nameLabel;

    /// <summary>
    /// Fills the icon and name by reward type, then the count as "x" plus num, for example "x50".
    /// </summary>
    public void SetInfo(ChangeItem item)
    {
        SetInfoAndEvent(item);
        _countLabel.text = "x" + item.num.ToString();
    }
    /// <summary>
    /// 设置信息和点击事件
    /// </summary>
    /// <param name="item"></param>
    void SetInfoAndEvent(ChangeItem item)
    {
        // Gold and gems use a type icon and a fixed name. A card reads its icon and name from its
        // card template and opens that card's info board when clicked. Other types leave the slot
        // as it was.
        switch (item.type)
        {
            case CHANGETYPE.GOLD:
                _icon.spriteName = GameTools.ToIconName(item.type);
                _nameLabel.text = LocalizationManager.Gold;
                break;
            case CHANGETYPE.GEMS:
                _icon.spriteName = GameTools.ToIconName(item.type);
                _nameLabel.text = LocalizationManager.Gems;
                break;
            case CHANGETYPE.CARD:
                TD_CardsData tdCardData = TD_CardsDataManage.Instance.GetTD_CardsData(item.id);
                _icon.spriteName = tdCardData.Icon;
                _nameLabel.text = tdCardData.Name.ToLanguage();
                UIEventListener.Get(gameObject).onClick = go =>
                    {
                        CardInfoBoard.Show(tdCardData.CardID);
                    };
                break;
            default:
                break;
        }
    }
}
public class ShowRewardBoard : CUIFrame.UIBase
{
    //主内容
    [SerializeField]
    UIItemCollection _rewardItemRoot;
    [SerializeField]
    GameObject _closeBtn;

    [SerializeField]
    Transform _viewPanel;
    [SerializeField]
    Transform _background;

    List<Action> _onCloseCallBacks = new List<Action>();
    private List<string> _cardFullInfoList;

    private static ShowRewardBoard _instance;

    private static ShowRewardBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<ShowRewardBoard>(UIBoardType.ShowRewardBoard);
            }
            return _instance;
        }
    }

    /// <summary>
    /// 绑定或移除事件
    /// </summary>
    /// <param name="isRegister"></param>
    public static void UpdateShowRewardEvent(bool isRegister)
    {
        // Register and unregister should be paired, since the same Show method is added to and
        // removed from the message's listeners.
        if (isRegister)
        {
            Messenger<List<ChangeItem>>.AddListener(MsgName.ShowReward_Show.ToName(), Show);
        }
        else
        {
            Messenger<List<ChangeItem>>.RemoveListener(MsgName.ShowReward_Show.ToName(), Show);
        }
    }

    public static void Show(List<ChangeItem> itemList)
    {
        // true pauses the lobby top refresh while the board is open; the close button later sends
        // false.
        Instance.SwitchLobbyTopRefresh(true);
        Instance._cardFullInfoList = Instance.GetFullCardInfo(itemList);
        Instance.SetBtnEvent();
        Instance._rewardItemRoot.SetItemInfo(itemList, (slot, data, index) =>
        {
            // Each slot built by the collection must carry a ShowRewardItem, and each data entry
            // is a ChangeItem.
            ShowRewardItem rewardItem = slot.GetComponent<ShowRewardItem>();
            ChangeItem item = data as ChangeItem;
            rewardItem.SetInfo(item);
        }, true);
        Instance.SetEffect(itemList);
    }

    /// <summary>
    /// 获得满卡信息
    /// </summary>
    private List<string> GetFullCardInfo(List<ChangeItem> itemList)
    {
        List<string> list = new List<string>();
        for (int i = 0, count = itemList.Count; i < count; i++)
        {
            ChangeItem item = itemList[i];
            if (item.type == CHANGETYPE.CARD)
            {
                CardData cardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardDataByTID(item.id);
                // Cards the player doesn't own have no CardData and are skipped, so they never
                // produce a tip.
                if (cardData == null)
                {
                    continue;
                }
                // The excess is how far the held count would pass the rarity maximum: 18 held plus
                // 5 gained against a max of 20 gives 3, and the tip shows 3 cards and ExchangeRate
                // times 3 gold.
                int excessCount = cardData.CurrentLevelAllCount + item.num - cardData.TdRarityData.MaxCardCount;
                if (excessCount > 0)
                {
                    list.Add(string.Format("Tips_Card_ChangeToGold".ToLanguage(), cardData.TCardName, excessCount, cardData.TdRarityData.ExchangeRate * excessCount));
                }
            }
        }
        return list;
    }

    /// <summary>
    /// 设置特效
    /// </summary>
    /// <param name="itemList"></param>
    void SetEffect(List<ChangeItem> itemList)
    {
        for (int i = 0, count = itemList.Count; i < count; i++)
        {
            ChangeItem item = itemList[i];
            switch (item.type)
            {
                case CHANGETYPE.GOLD:
                    // The balance is read at Show time and captured, so the effect played on close
                    // starts from this value and adds item.num.
                    int gold = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I);
                    // item is declared inside the loop body, so each closure keeps its own reward
                    // rather than the last one.
                    _onCloseCallBacks.Add(() =>
                    {
                        SingletonMonoBehaviour<GameMgr>.Instance.PlayGetEffect(DataType.Gold_I, gold, item.num, _closeBtn.transform.position);
                    });
                    break;
                case CHANGETYPE.GEMS:
                    int gems = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gems_I);
                    _onCloseCallBacks.Add(() =>
                    {
                        SingletonMonoBehaviour<GameMgr>.Instance.PlayGetEffect(DataType.Gems_I, gems, item.num, _closeBtn.transform.position);
                    });
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// 关闭大厅刷新
    /// </summary>
    private void SwitchLobbyTopRefresh(bool isStop)
    {
        Messenger<bool>.Broadcast(MsgName.LobbyTop_SwitchRefreshInfo.ToName(), isStop);
    }

    private void SetBtnEvent()
    {
        UIEventListener.Get(_closeBtn).onClick = go =>
        {
            // Callbacks run in the order they were queued, and null entries are skipped.
            for (int i = 0, count = _onCloseCallBacks.Count; i < count; i++)
            {
                if (null != _onCloseCallBacks[i])
                {
                    _onCloseCallBacks[i]();
                }
            }
            // CloseEvnet still needs Instance for the tip list, so it runs before refresh resumes.
            CloseEvnet();
            SwitchLobbyTopRefresh(false);
        };
    }

    private static void CloseEvnet()
    {
        // The tip list is read before _instance is cleared, because reading Instance afterwards
        // would open a new board.
        MessageTips.Show(Instance._cardFullInfoList);
        _instance = null;
        UIMgr.Close(UIBoardType.ShowRewardBoard);
    }
}
