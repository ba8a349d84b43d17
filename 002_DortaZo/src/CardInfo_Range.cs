/*
 * Wraps a CardData so a card panel can show its attack range. GetData stores the card, the info
 * type and the localized icon and label, and Value converts Range on every read. If no card is
 * given, GetData logs an error and returns null.
 */
using UnityEngine;

public class CardInfo_Range : ICardInfo
{
    #region private function
    private CardInfo_Range() { }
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
            // Range is divided by 1000, so 5500 is shown as "5.5" and 1000 as "1".
            return (Data.Range / 1000f) +string.Empty;
        }
    }
    public string AddValue{
        get{
            // This row returns null for AddValue, not an empty string, so callers reading it must
            // handle null.
            return null;
        }
    }
    #endregion

    #region public function
    public static CardInfo_Range GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_Range instance = new CardInfo_Range();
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
        // It returns the empty string in every case.
        return string.Empty;
    }
    #endregion
}
