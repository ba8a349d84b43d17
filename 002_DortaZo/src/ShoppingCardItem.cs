/*
 * Fills one card slot of the card shop from a MallCardData entry. SetInfo resolves the card table
 * entry by TID, then the player's CardData by group ID and TID. DisplayInfo then shows rarity,
 * name, icon, owned versus needed count, price and the upgrade effect. Price and remaining stock
 * come from the ObjectData that GameMgr's MallCardData holds under the card's ID.
 */
using UnityEngine;

/// <summary>
/// 卡片Slot商城脚本
/// </summary>
public class ShoppingCardItem : MonoBehaviour
{
    
    [SerializeField]
    private UILabel _nameLabel;
    [SerializeField]
    private UILabel _rarityLabel;
    [SerializeField]
    private UISprite _iconSprite;
    [SerializeField]
    private UILabel _cardIDLabel;
    [SerializeField]
    private UISprite _countSprite;
    [SerializeField]
    private UILabel _countLabel;
    [SerializeField]
    private UILabel _priceLabel;
    [SerializeField]
    private UISprite _coinTypeSprite;
    [SerializeField]
    private GameObject effUpgrade;
    
    public void SetInfo(MallCardData mCardData)
    {
        // A missing table entry logs an error and returns, and a missing CardData returns
        // silently. Both leave the slot showing whatever it showed before.
        TD_CardsData tCardData = TD_CardsDataManage.Instance.GetTD_CardsData(mCardData.TID);
        if (tCardData == null)
        {
            Debug.LogError("[Error]ShoppingCardItem::SetInfo. tCardData is not exist TID = " + mCardData.TID);
            return;
        }
        CardData cardData = SingletonMonoBehaviour<GameMgr>.Instance.GetCardData(tCardData.CardGroupID, mCardData.TID);
        if (cardData == null)
        {
            return;

        }
        else
        {
            DisplayInfo(cardData);
        }
    }
    
    void DisplayEmpty()
    {
        SetSlotDisplayOrHide(false);
    }

    void DisplayInfo(CardData cardData)
    {
        // Hidden first so a reused slot doesn't keep it, then turned back on at the end when owned
        // copies reach the threshold.
        effUpgrade.SetActive(false);
        ObjectData objData = SingletonMonoBehaviour<GameMgr>.Instance.MallCardData.GetData<ObjectData>(cardData.ID);

        _rarityLabel.color = TD_CommonConfigDataManage.Instance.GetRarityColor(cardData.TRarity);
        _rarityLabel.text = GameTools.ToLanguage(cardData.TdRarityData.RName);
        _nameLabel.text = cardData.TCardName;
        _iconSprite.spriteName = cardData.TIcon;
        // Example: 3 owned of 10 needed shows "3/10".
        _countLabel.text = string.Format("{0}/{1}", cardData.Number, cardData.UpgradeNumger);

        _countSprite.fillAmount = GameTools.SafeDivide01(cardData.Number, cardData.UpgradeNumger);
        int leftNum = objData.QueryInt(GameTools.ToName(DisplayType.BeLeftNum));
        Debug.LogError(leftNum);
        // When none are left the price label is hidden; it is shown again when copies are
        // left.
        if(leftNum > 0)
        {
            _priceLabel.gameObject.SetActive(true);
            int price = objData.QueryInt(GameTools.ToName(DisplayType.Price_I));
            _priceLabel.text = price.ToString();
            // Red when the player's gold is below the price, for example 90 gold against a price
            // of 100. The currency icon is always gold.
            _priceLabel.color = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I) < price ? Color.red : Color.white;
            _coinTypeSprite.spriteName = GameTools.ToMoneyIconName_M(ItemDropType.Gold);
        }
        else
        {
            _priceLabel.gameObject.SetActive(false);
        }

        if (cardData.Number >= cardData.UpgradeNumger)
            effUpgrade.SetActive(true);
    }


    /// <summary>
    /// 设置是否显示当前Slot的UI组件
    /// </summary>
    /// <param name="isDisplay"></param>
    void SetSlotDisplayOrHide(bool isDisplay)
    {
        // Toggles the eight labels and sprites together and leaves effUpgrade as it is.
        _nameLabel.gameObject.SetActive(isDisplay);
        _rarityLabel.gameObject.SetActive(isDisplay);
        _iconSprite.gameObject.SetActive(isDisplay);
        _cardIDLabel.gameObject.SetActive(isDisplay);
        _countLabel.gameObject.SetActive(isDisplay);
        _countSprite.gameObject.SetActive(isDisplay);
        _priceLabel.gameObject.SetActive(isDisplay);
        _coinTypeSprite.gameObject.SetActive(isDisplay);
    }
}
