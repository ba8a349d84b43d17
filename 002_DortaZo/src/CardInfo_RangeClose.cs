/*
 * Represents the range row for close-combat cards. GetData stores the card, type, icon and label
 * like the other card rows, but Value does not read the card. If the card is null, GetData logs an
 * error and returns null.
 */
using UnityEngine;

public class CardInfo_RangeClose : ICardInfo
{
    #region private function
    private CardInfo_RangeClose() { }
    #endregion
    
    #region properties

    private CardData Data{ get; set; }
    #endregion

    #region ICardInfo implementation
    public CardInfoType Type{ get; private set; }
    public string Icon{ get; private set; }
    public string Info{ get; private set; }
    public string Value{
        get{
            // The localized melee label is returned whatever the card's numbers are.
            return LocalizationManager.GENERAL_CARD_INFO_MELEE;
        }
    }
    public string AddValue{
        get{
            return GetAddProp();
        }
    }
    #endregion

    #region public function
    public static CardInfo_RangeClose GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_RangeClose instance = new CardInfo_RangeClose();
            instance.Data = data;
            instance.Type = type;
            instance.Icon = LocalizationManager.GetCardPropIconName(type);
            instance.Info =  LocalizationManager.GetCardPropInfo(type);
            return instance;
        }
        else
        {
            Debug.LogError("No CardData");
            return null;
        }
    }
    #endregion

    #region private function
    /// <summary>
    /// 获取属性变化值
    /// </summary>
    /// <returns>The add propp.</returns>
    private string GetAddProp(){
        // A melee row has no next-level change, so the result is always empty.
        return string.Empty;
    }
    #endregion
}
