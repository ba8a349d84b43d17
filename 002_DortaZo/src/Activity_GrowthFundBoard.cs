/*
 * Lets the player buy the growth fund and then claim a reward row once each milestone is met. Open
 * creates the board through UIMgr only while the static field is null, registers Refresh for
 * ActivityChange, and calls SetInfo every time. SetInfo binds the widgets, date and title, then
 * pulls S2CGrowthFund from ActivityMainBoardManager. Refresh updates the cost, the buy button and
 * the rows. A buy click checks affordability with GameMgr.CanBuy and opens a confirm dialog that
 * either sends the purchase or leads to the gem shop.
 */
using UnityEngine;
using System.Collections.Generic;
using DortaZo;

/// <summary>
/// 成长基金
/// </summary>
public class Activity_GrowthFundBoard : MonoBehaviour
{
    private GameObject _closeBtn;
    private GameObject _mask;
    private UILabel _dateLabel; //时间
    private UILabel _costLabel; //花费数量
    private UISprite _titleSprite; //标题
    private UIItemCollection_GameObject _itemList; //战利品列表
    private UIScrollView _itemListView; //战利品列表UI
    private GrayButton _buyBtn;
    /// <summary>
    /// The scroll view's resting local y; RefreshItemList offsets from this base, not from the
    /// current position, so repeated refreshes do not add up.
    /// </summary>
    private float _startViewY;
    private S2CGrowthFund _activityData;
    private ActivityTotal _activityBtnData;

    private static Activity_GrowthFundBoard _growthFundBoard;

    public static void Open(ActivityTotal atData)
    {
        if (atData == null)
        {
            return;
        }

        if (null == _growthFundBoard)
        {
            _growthFundBoard = UIMgr.Open(UIBoardType.Activity_GrowthFundBoard).gameObject.AddComponent<Activity_GrowthFundBoard>();
            Summoner.Messenger<int, object>.AddListener(GameTools.ToName(MsgName.ActivityChange), _growthFundBoard.Refresh);
        }

        _growthFundBoard.SetInfo(atData);
    }

    public static void Close()
    {
        if (null == _growthFundBoard)
        {
            return;
        }
        _growthFundBoard.CloseEvent(null);
    }

    void CloseEvent(GameObject go = null)
    {
        UIMgr.Close(UIBoardType.Activity_GrowthFundBoard);
    }

    void OnDestroy()
    {
        Debug.Log("Activity_GrowthFundBoard OnDestroy() ~~~");
        Summoner.Messenger<int, object>.RemoveListener(GameTools.ToName(MsgName.ActivityChange), Refresh);
        Debug.Log("Activity_GrowthFundBoard OnDestroy() ~~~");
    }

    void InitObject()
    {
        Transform tran = transform;
        _dateLabel = GameTools.FindChildComponent<UILabel>(tran, "Root/DateLabel");
        _costLabel = GameTools.FindChildComponent<UILabel>(tran, "Root/MoneyArea/CostLabel");
        _buyBtn = GameTools.FindChildComponent<GrayButton>(tran, "Root/BuyBtn");
        _titleSprite = GameTools.FindChildComponent<UISprite>(tran, "Root/TitleSprite");
        _itemList = GameTools.FindChildComponent<UIItemCollection_GameObject>(tran, "Root/ItemsView");
        _itemListView = GameTools.FindChildComponent<UIScrollView>(tran, "Root/ItemsView");
        // Captured before any Refresh moves the view.
        _startViewY = _itemListView.transform.localPosition.y;
        _closeBtn = tran.FindChild("Root/CloseBtn").gameObject;
        _mask = tran.FindChild("Mask").gameObject;
    }

    void SetInfo(ActivityTotal activityBtnData)
    {
        InitObject();

        _activityBtnData = activityBtnData;

        // When dateDisplay is false the label is cleared; otherwise it shows the range built from
        // startDate and endDate.
        _dateLabel.text = !_activityBtnData.dateDisplay ? string.Empty : GameTools.GetStartAndEndDateStr(_activityBtnData.startDate, _activityBtnData.endDate);
        GameTools.SetAtlasAndSpriteName(_titleSprite, _activityBtnData.icon);

        Refresh(SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.GetActivity<S2CGrowthFund>(_activityBtnData.id));

        UIEventListener.Get(_closeBtn).onClick = CloseEvent;
        UIEventListener.Get(_mask).onClick = CloseEvent;
    }

    void Refresh(int activityID, object activityData)
    {
        // Same filter as the other activity boards: the id must match, the payload must be
        // non-null, and its exact runtime type must be S2CGrowthFund.
        if (_activityBtnData == null || (_activityBtnData.id != activityID || activityData == null || !activityData.GetType().Equals(typeof(S2CGrowthFund))))
        {
            return;
        }

        Refresh(activityData as S2CGrowthFund);
    }

    void Refresh(S2CGrowthFund activityData)
    {
        if(activityData == null)
        {
            return;
        }

        _activityData = activityData;
        // Only the amount of buyCost is shown; its type is used only in the affordability check.
        _costLabel.text = activityData.buyCost.num.ToString();
        RefreshItemList(_activityData.items);
        // A fund that can no longer be bought shows the sold-out text, and the button's Value is
        // false.
        _buyBtn.Name = (!_activityData.canBuy ? GameTools.ToLanguage("BuyEndText") : GameTools.ToLanguage("Shop_Shopping"));
        _buyBtn.Value = _activityData.canBuy;

        // Rebound on every Refresh, replacing the earlier handler; the guard reads the cached
        // _activityData at click time.
        UIEventListener.Get(_buyBtn.gameObject).onClick = (go) =>
        {
            if (_activityData != null && _activityData.canBuy)
            {
                // Affordable means a confirm dialog for the purchase; otherwise a
                // gems-insufficient dialog.
                if (SingletonMonoBehaviour<GameMgr>.Instance.CanBuy(_activityData.buyCost.type, _activityData.buyCost.num, false))
                {
                    string str = string.Format(GameTools.ToLanguage("Activity_Buy_7100001"), activityData.buyCost.num);
                    System.Action onOk = () =>
                    {
                        HttpProtocol.Send_C2SGrowthFundBuy(_activityBtnData.id);
                    };
                    // The purchase request is sent only if the player confirms, and it is keyed by
                    // the activity id.
                    MessageBoard.Push(str, string.Empty, string.Empty, string.Empty, onOk, null);
                }
                else
                {
                    // Confirming sends the player to the gem area of the shop and closes this
                    // board and the main activity board.
                    System.Action onOk = () =>
                    {
                        Singleton<LobbyShoppingBoardManager>.Instance.MoveToBuyGemsArea();
                        Close();
                        ActivityMainBoard.Close();
                    };

                    MessageBoard.Push(GameTools.ToLanguage("Activity_GemsInsufficient"), string.Empty, string.Empty, string.Empty, onOk, null);
                }
            }
        };
    }

    void RefreshItemList(List<SevenLoginItem> itemList)
    {
        // Stays 0 when no row is claimable, so the view rests at its start position.
        int curItemIndex = 0;

        int itemCount = itemList.Count;

        for (int i = 0; i < itemCount; i++)
        {
            // Only the first FININSH row counts. For example, states [ALREADY_OBTAIN,
            // ALREADY_OBTAIN, FININSH, UNFININSH] give index 2, and the view y becomes _startViewY
            // + 2 * cellHeight.
            if (itemList[i].state == ActivityState.FININSH)
            {
                curItemIndex = i;
                break;
            }
        }

        Vector3 itemViewPos = _itemListView.transform.localPosition;
        itemViewPos.y = _startViewY + curItemIndex * _itemList.cellHeight;
        _itemListView.transform.localPosition = itemViewPos;

        _itemList.SetItemInfo(itemList, (slot, data, index) =>
        {
            SetItemInfo(slot.transform, data as SevenLoginItem);
        });
    }

    void SetItemInfo(Transform slotTran, SevenLoginItem itemData)
    {
        UILabel label = GameTools.FindChildComponent<UILabel>(slotTran, "Root/ItemTatleLabel");
        label.text = GameTools.ToLanguage(itemData.desc);
        label = GameTools.FindChildComponent<UILabel>(slotTran, "Root/CountLabel");
        // The count is clamped so progress never reads above target: 12 done of 10 shows "10/10".
        label.text = Mathf.Min(itemData.completeCount, itemData.targetCount) + "/" + itemData.targetCount;

        GrayButton grayButton = GameTools.FindChildComponent<GrayButton>(slotTran, "Root/ReceiveBtn");
        UIEventListener.Get(grayButton.gameObject).onClick = (go) =>
        {
            // Checks the itemData captured when the row was bound; a later Refresh rebinds it with
            // new data.
            if (itemData.state != ActivityState.FININSH)
            {
                return;
            }

            // Sent with an empty reward list, unlike the first-recharge claim, which passes the
            // player's selection.
            HttpProtocol.Send_C2SActivityReward(_activityBtnData.id, itemData.activityIdSub, new List<CardPackageReward>());
        };

        // The label comes from the row state, and the button's Value is true only for FININSH.
        grayButton.Name = LocalizationManager.GetActivityStateReceiveBtnName(itemData.state);
        grayButton.Value = (itemData.state == ActivityState.FININSH);

        Transform getLabel = slotTran.FindChild("Root/GetLabel");
        // A claimed row shows GetLabel and hides the button; every other row shows the button and
        // hides the label.
        getLabel.gameObject.SetActive((itemData.state == ActivityState.ALREADY_OBTAIN));
        grayButton.gameObject.SetActive(!(itemData.state == ActivityState.ALREADY_OBTAIN));

        SetSlotItemList(GameTools.FindChildComponent<UIItemCollection_GameObject>(slotTran, "Root/ItemList"), itemData.rewards);
    }

    void SetSlotItemList(UIItemCollection_GameObject itemCollection, string rewards)
    {
        // With no collection or an empty reward string, the row's reward list is left as it was.
        if (null == itemCollection || string.IsNullOrEmpty(rewards))
        {
            return;
        }

        // The rewards string is parsed by Formatfactory into display data for each reward slot.
        List<ObjectData> dataList = Formatfactory.GetDatas(rewards);

        itemCollection.SetItemInfo(dataList, (slot, data, index) =>
        {
            SlotBase slotBase = slot.GetComponent<SlotBase>();
            ObjectData objData = data as ObjectData;
            slotBase.SetInfo(objData);
            GameTools.OnClickCardEvent(slot, objData);
        });
    }
}
