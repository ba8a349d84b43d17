/*
 * Shows the purchase board for one mall card, offering to buy one copy or all remaining copies.
 * Stock, price and sold-out state are refreshed from game data. Show stores the card's id and data
 * and whether it comes from the monthly list, then adds four messenger listeners and fills the
 * view. The listeners stay until CloseEvent removes them and clears the static instance. The price
 * color follows the player's gold, and stock changes for this card's id reload its data from
 * GameMgr.
 */
using UnityEngine;
using CUIFrame;

public class ShoppingCardBoxBoard : UIBase
{
    private static ShoppingCardBoxBoard _instance;
    private static ShoppingCardBoxBoard Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = UIMgr.Open<ShoppingCardBoxBoard>(UIBoardType.ShoppingCardBoxBoard);
            }
            return _instance;
        }
    }

    [SerializeField] private GameObject _maskClose;
    [SerializeField] private GameObject _infoBtn;

    [SerializeField] private UILabel _tips1Label;

    [SerializeField] private GrayButton _buyOneBtn;
    [SerializeField] private GrayButton _buyAllBtn;

    [SerializeField] private UISprite _buyBtnCoinTypeSprite;
    [SerializeField] private UILabel _saleOutLabel;
    [SerializeField] private SlotBase _mallCardSlot;
    [SerializeField] private UILabel _priceLabel;
    [SerializeField] private UILabel _buyAllBtnTitleLabel;

    /// <summary>
    /// When true, data is reloaded from the monthly mall card data instead of the regular mall card
    /// data.
    /// </summary>
    private bool _isMonthlyCard = false;

    /// <summary>
    /// The card's ID. Refresh events that carry another id are ignored.
    /// </summary>
    private int _mallCardIndex = 0;

    private ObjectData _mCardData = null;

    public static void Show(ObjectData mCardData, System.Action buyOneEvent = null, System.Action buyAllEvent = null, bool isMonthlyCard = false)
    {
        Instance._mallCardIndex = mCardData.ID;
        Instance._mCardData = mCardData;
        Instance._isMonthlyCard = isMonthlyCard;
        // Each Show adds these listeners and only CloseEvent removes them, so the board has to be
        // closed through CloseEvent.
        Summoner.Messenger<int>.AddListener(MsgName.Common_MallCardDataChange.ToName(), Instance.RefreshLabelAndSprite);
        Summoner.Messenger<int>.AddListener(MsgName.Common_MallMonthlyCardDataChange.ToName(), Instance.RefreshLabelAndSprite);
        Summoner.Messenger.AddListener(MsgName.ShoppingCardBoxBoard_BuyCardSucess.ToName(), Instance.BuyCardScuess);
        Summoner.Messenger<string, object, object>.AddListener(MsgName.Common_GameDataChange.ToName(), Instance.GameDataChange);

        Instance.RefreshLabelAndSprite();
        Instance.SetBtnEvent(buyOneEvent, buyAllEvent);
    }

    /// <summary>
    /// Only changes to Gold_I matter here, because the price color depends on the gold balance.
    /// </summary>
    private void GameDataChange(string propName = null, object newValue = null, object oldValue = null)
    {
        switch (propName)
        {
            case "Gold_I":
                RefreshPriceLabel();
                break;
        }
    }

    private void RefreshPriceLabel()
    {
        int curGold = GameMgr.Instance.QueryInt(DataType.Gold_I);
        int goldPrice = _mCardData.QueryInt(DisplayType.Price_I.ToName());
        var colour = (curGold < goldPrice) ? Color.red : Color.white;
        // The price text is color-encoded, e.g. 80 gold against a price of 100 shows it in red.
        _priceLabel.text = NGUIText.EncodeColor(goldPrice.ToString(), colour);
    }

    private void RefreshLabelAndSprite(int id = -1)
    {
        // -1, the default that Show uses, always refreshes. Any other id refreshes only when it
        // matches this card.
        if (-1 != id && id != _mallCardIndex)
            return;
        _mCardData = _isMonthlyCard ? GameMgr.Instance.MonthlyMallCardDatas.GetData<ObjectData>(_mallCardIndex)
                            : GameMgr.Instance.MallCardData.GetData<ObjectData>(_mallCardIndex);
        // Re-enables the buy-one collider that a click disabled, so a new purchase is possible
        // once the data is reloaded.
        _buyOneBtn.gameObject.GetComponent<BoxCollider>().enabled = true;

        if (null == _mCardData)
        {
            Debug.LogError("[Erroe]ShoppingCardBoxBoard::Show mCardData is not exist!");
            return;
        }
        _buyOneBtn.Value = true;
        _buyAllBtn.Value = true;
        int cardballMax = _mCardData.QueryInt(DisplayType.BeLeftNumMax.ToName());
        int cardball = _mCardData.QueryInt(DisplayType.BeLeftNum.ToName());
        _tips1Label.text = LocalizationManager.Shop_Shopping + _mCardData.QueryString(DisplayType.Name_S.ToName());

        // The buttons show only while both the remaining count and the max count are positive;
        // otherwise the label shows instead. Example: remaining 3 with max 0 shows the full text,
        // and remaining 0 shows sold out.
        _buyAllBtn.gameObject.SetActive(cardball > 0 && cardballMax > 0);
        _buyOneBtn.gameObject.SetActive(cardball > 0 && cardballMax > 0);
        _saleOutLabel.gameObject.SetActive(!(cardball > 0 && cardballMax > 0));
        _saleOutLabel.text = cardball > 0 ? GameTools.ToLanguage("Shop_Buy_Card_Full") : GameTools.ToLanguage("Shop_Soldout");
        _buyAllBtnTitleLabel.text = string.Format(GameTools.ToLanguage("Shop_Buy_Card_All"), cardballMax);

        _mallCardSlot.SetInfo(_mCardData);
        RefreshPriceLabel();
    }

    private void SetBtnEvent(System.Action buyOneEvent, System.Action buyAllEvent)
    {
        UIEventListener.Get(_buyOneBtn.gameObject).onClick = (go) =>
        {
            var cardball = _mCardData.QueryInt(DisplayType.BeLeftNum.ToName());
            var price = _mCardData.QueryInt(DisplayType.Price_I.ToName());
            // When gold is short and stock remains, MessageMoneyBoxBoard gets two callbacks: one
            // that closes this board and one that runs buyOneEvent.
            if (price > GameMgr.Instance.QueryInt(DataType.Gold_I) && cardball > 0)
            {
                MessageMoneyBoxBoard.Show(price, () => { CloseEvent(); }, () => { if (null != buyOneEvent) buyOneEvent(); });
                return;
            }
            if (null != buyOneEvent && cardball > 0)
            {
                // Disabling the collider blocks repeat clicks until RefreshLabelAndSprite turns it
                // back on.
                go.GetComponent<BoxCollider>().enabled = false;
                buyOneEvent();
            }
            else
            {
                // Reached when no stock is left or no handler was given.
                MessageTips.Show("卖完了！");
                return;
            }
        };
        UIEventListener.Get(_buyAllBtn.gameObject).onClick = (go) =>
        {
            var cardball = _mCardData.QueryInt(DisplayType.BeLeftNum.ToName());
            // Buy-all compares the price for the whole stock, PriceAll_I, with the gold balance.
            var price = _mCardData.QueryInt(DisplayType.PriceAll_I.ToName());
            if (price > GameMgr.Instance.QueryInt(DataType.Gold_I) && cardball > 0)
            {
                MessageMoneyBoxBoard.Show(price, () => { CloseEvent(); }, () => { buyAllEvent(); });
                return;
            }
            if (null != buyAllEvent && cardball > 0)
            {
                go.GetComponent<BoxCollider>().enabled = false;
                buyAllEvent();
            }
            else
            {
                MessageTips.Show("卖完了！");
            }
        };
        UIEventListener.Get(_maskClose).onClick = (go) => CloseEvent();
        UIEventListener.Get(_infoBtn).onClick = (go) =>
        {
            // Uses the template id of the owned card when GetCardData finds one, and otherwise the
            // mall entry's TID.
            var tID = _mCardData.QueryInt(DisplayType.TID.ToName());
            var cardGID = _mCardData.QueryInt(DisplayType.InstanceID_I.ToName());
            var cardData = GameMgr.Instance.GetCardData(cardGID, tID);
            if (null != cardData)
            {
                tID = cardData.TID;
            }
            CardInfoBoard.Show(tID);
        };
    }

    /// <summary>
    /// Runs on the purchase-success message. It shows the card's name and plays its rarity's
    /// purchase sound, or logs an error when the card cannot be found.
    /// </summary>
    private void BuyCardScuess()
    {
        var tID = _mCardData.QueryInt(DisplayType.TID.ToName());
        var cardGID = _mCardData.QueryInt(DisplayType.InstanceID_I.ToName());
        var cardData = GameMgr.Instance.GetCardData(cardGID, tID);
        if (null == cardData)
        {
            GameLog.LogError(GameLog.GameLogType.ShoppingBoxBoard,"[Error]ShoppingCardBoxBoard::BuyCardScuess.cardData is null tID = " + tID + " cardGID = " + cardGID);
            return;
        }
        MessageTips.Show(LocalizationManager.Shop_Have_Get + cardData.TCardName);
        GameTools.PlaySound(cardData.TdRarityData.PurchaseSound);
    }

    private void CloseEvent()
    {
        // Removes the same method groups that Show added, while Instance still refers to this
        // board, before _instance is cleared below.
        Summoner.Messenger<int>.RemoveListener(MsgName.Common_MallCardDataChange.ToName(), Instance.RefreshLabelAndSprite);
        Summoner.Messenger<int>.RemoveListener(MsgName.Common_MallMonthlyCardDataChange.ToName(), Instance.RefreshLabelAndSprite);
        Summoner.Messenger.RemoveListener(MsgName.ShoppingCardBoxBoard_BuyCardSucess.ToName(), Instance.BuyCardScuess);

        Summoner.Messenger<string, object, object>.RemoveListener(MsgName.Common_GameDataChange.ToName(), Instance.GameDataChange);

        _instance = null;
        UIMgr.Close(UIBoardType.ShoppingCardBoxBoard);
    }
}
