/*
 * Shows one monthly card package in the activity shop and wires its buttons. SetInfo fills the
 * card slot, then the price, remaining days, info tip and buy button, and then switches between
 * the buy view and the bought view according to the package's receive state. Click handlers are
 * assigned, not added, so each SetInfo replaces the previous handlers, and the new ones act on the
 * data passed in that call.
 */
using UnityEngine;
using DortaZo;
/// <summary>
/// 月卡礼包商城脚本
/// </summary>
public class MonthlyPackageItem : MonoBehaviour
{
    [SerializeField]
    private SlotBase _monthlyCardSlot;
    [SerializeField]
    private UILabel _monthlyPriceLabel;
    [SerializeField]
    private UILabel _remainingTimeLabel;
    [SerializeField]
    private UISprite _monthylyPriceType;
    [SerializeField]
    private GameObject _infoBtn;
    [SerializeField]
    private GameObject _buyBtn;
    [SerializeField]
    private GameObject _buyStateRoot;
    [SerializeField]
    private GameObject _buyEndStateRoot;
    [SerializeField]
    private GrayButton _getRewardBtn;
    [SerializeField]
    private GrayButton _cardSlotBtn;
    [SerializeField]
    private UIItemCollection_GameObject _rewardItemList;
    public void SetInfo(S2CMonthlyPackage monthlyPackageData, ObjectData monthlyCardData)
    {
        _monthlyCardSlot.SetInfo(monthlyCardData);

        SetMonthlyPackageBaseInfo(monthlyPackageData);

        SetMonthlyPackageState(monthlyPackageData);

        // Clicking the card slot opens a purchase box only while the card's IsCanBuy_B flag is
        // set. Its two callbacks send the monthly buy request for the same TID, with 1 and 2
        // respectively.
        UIEventListener.Get(_monthlyCardSlot.gameObject).onClick = delegate (GameObject go)
        {
            if (monthlyCardData.QueryBool(GameTools.ToName(DisplayType.IsCanBuy_B)))
            {
                ShoppingCardBoxBoard.Show(monthlyCardData, () =>
                {
                    HttpProtocol.Send_C2SMallCardBuyMonthly(monthlyCardData.QueryInt(GameTools.ToName(DisplayType.TID)), 1);
                },
                 () =>
                {
                    HttpProtocol.Send_C2SMallCardBuyMonthly(monthlyCardData.QueryInt(GameTools.ToName(DisplayType.TID)), 2);
                }, true);
            }
        };
    }

    /// <summary>
    /// 设置月卡基础数据
    /// </summary>
    private void SetMonthlyPackageBaseInfo(S2CMonthlyPackage monthlyPackageData)
    {
        // True for every receive state except UNFININSH.
        _cardSlotBtn.Value = monthlyPackageData.receive != ActivityState.UNFININSH;
        _monthlyPriceLabel.text = monthlyPackageData.mallMonthly.cost.num.ToString();
        _monthylyPriceType.spriteName = GameTools.ToIconName(monthlyPackageData.mallMonthly.cost.type);
        // A duration of 0 or less hides the text. Otherwise the duration is formatted into the
        // localized ActivityDesc_7103002 string.
        _remainingTimeLabel.text = monthlyPackageData.duration <= 0 ? string.Empty :
            string.Format(GameTools.ToLanguage("ActivityDesc_7103002"), monthlyPackageData.duration);
        UIEventListener.Get(_infoBtn).onClick = (GameObject go) =>
        {
            TextTipBoard.Show(go,new Vector2(0, -70f), GameTools.ToLanguage("ActivityDesc_7103008"));
        };
        UIEventListener.Get(_buyBtn).onClick = (GameObject go) =>
        {
            // Buying goes through ActivityMainBoardManager using the package's activity ID.
            SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.BuyMonthCard(monthlyPackageData.activityId);
        };
    }

    /// <summary>
    /// 设置奖励信息
    /// </summary>
    private void SetMonthlyPackageState(S2CMonthlyPackage monthlyPackageData)
    {
        // UNFININSH shows the buy view, while FININSH and ALREADY_OBTAIN show the bought view. Any
        // other state leaves both roots as they were.
        switch (monthlyPackageData.receive)
        {
            case ActivityState.UNFININSH:
                SetBuyPakcageStateInfo(monthlyPackageData);
                break;
            case ActivityState.FININSH:
            case ActivityState.ALREADY_OBTAIN:
                SetBuyEndStateInfo(monthlyPackageData);
                break;
        }
    }
    /// <summary>
    /// 购买月卡状态
    /// </summary>
    private void SetBuyPakcageStateInfo(S2CMonthlyPackage monthlyPackageData)
    {
        _buyStateRoot.SetActive(true);
        _buyEndStateRoot.SetActive(false);
    }

    /// <summary>
    /// 月卡完成状态
    /// </summary>
    /// <param name="monthlyPackageData"></param>
    private void SetBuyEndStateInfo(S2CMonthlyPackage monthlyPackageData)
    {
        _buyStateRoot.SetActive(false);
        _buyEndStateRoot.SetActive(true);
        // Only FININSH sets the reward button's value to true; ALREADY_OBTAIN sets it false.
        _getRewardBtn.Value = monthlyPackageData.receive == ActivityState.FININSH;
        // Each reward entry is read as a ChangeItem, converted by Formatfactory.GetData and shown
        // in that row's SlotBase.
        _rewardItemList.SetItemInfo(monthlyPackageData.items,
            (slot, data, index) =>
            {
                var slotBase = slot.GetComponent<SlotBase>();
                var mItemData = data as ChangeItem;
                slotBase.SetInfo(Formatfactory.GetData(mItemData));
            }, true);
        //放在这里的原因是等待_buyEndStateRoot显示才能正常的获取
        UIEventListener.Get(_getRewardBtn.gameObject).onClick = (GameObject go) =>
        {
            // Checks the state again, so clicks in ALREADY_OBTAIN do nothing.
            if (monthlyPackageData.receive == ActivityState.FININSH)
                SingletonMonoBehaviour<ActivityMainBoardManager>.Instance.ReceiveMonthCardReward(monthlyPackageData);
        };
    }
}
