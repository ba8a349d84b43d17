/*
 * Wraps a CardData so a card panel can show its move speed. GetData stores the card, the info type
 * and the localized icon and label. Value asks LocalizationManager to turn the card's MoveSpeed
 * into display text each time it is read. GetData logs an error and returns null if no card is
 * given.
 */
using UnityEngine;

public class CardInfo_MoveSpeed : ICardInfo
{
    #region private function
    private CardInfo_MoveSpeed() { }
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
            // Adding string.Empty means a null result from GetMoveSpeedString is shown as an empty
            // string rather than null.
            return LocalizationManager.GetMoveSpeedString(Data.MoveSpeed) + string.Empty;
        }
    }
    public string AddValue{
        get{
            return GetAddProp();
        }
    }
    #endregion

    #region public function
    public static CardInfo_MoveSpeed GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_MoveSpeed instance = new CardInfo_MoveSpeed();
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
        // Move speed shows no next-level change, so the growth text is always empty.
        return string.Empty;
    }
    #endregion
}
