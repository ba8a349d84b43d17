/*
 * Wraps a CardData so a card panel can show which kinds of target the card attacks. GetData stores
 * the card, the info type and the localized icon and label. Value maps the card's TarType code to
 * a localized text each time it is read. If the card is null, GetData logs an error and returns
 * null.
 */
using System;
using UnityEngine;

public class CardInfo_TargetType : ICardInfo
{
    #region private function
    private CardInfo_TargetType() { }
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
            string tarType = Data.TarType;

            // TarType is compared as text: "0" gives the air-and-ground label, "1" ground, "2" air
            // and "3" building.
            switch(tarType) {
                case "0": return LocalizationManager.GENERAL_CARD_INFO_AIR_GROUND; 
                case "1": return LocalizationManager.GENERAL_CARD_INFO_GROUND;
                case "2": return LocalizationManager.GENERAL_CARD_INFO_AIR;
                case "3": return LocalizationManager.GENERAL_CARD_INFO_BUILDING;
            }
            // Any other code, including an empty string, gives null, so the panel receives no text
            // for it.
            return null;
        }
    }
    public string AddValue{
        get{
            // Target type never changes with level, so AddValue is always empty.
            return string.Empty;
        }
    }
    #endregion

    #region public function
    public static CardInfo_TargetType GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_TargetType instance = new CardInfo_TargetType();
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
        return string.Empty;
    }
    #endregion
}
