/*
 * Wraps one CardData so a card panel can show its life time. GetData stores the card and the
 * requested info type along with the localized icon and label. Value is then computed from the
 * stored card each time it is read. If the card is null, GetData logs an error and returns null.
 */
using UnityEngine;

public class CardInfo_LifeTime : ICardInfo
{
    #region private function
    private CardInfo_LifeTime() { }
    #endregion

    #region properties

    /// <summary>
    /// Held so that Value can read LifeTime when it is asked for, and no value is cached.
    /// </summary>
    private CardData Data{ get; set; }
    #endregion

    #region ICardInfo implementation
    public CardInfoType Type{ get; private set; }
    public string Icon{ get; private set; }
    public string Info{ get; private set; }
    public string Value{
        get{
            // LifeTime is divided by 1000 and followed by the localized seconds suffix, so 2500
            // gives "2.5" plus that suffix.
            return (Data.LifeTime / 1000f) + LocalizationManager.GENERAL_BTN_SEC;
        }
    }
    public string AddValue{
        get{
            return GetAddProp();
        }
    }
    #endregion

    #region public function
    public static CardInfo_LifeTime GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_LifeTime instance = new CardInfo_LifeTime();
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
        // This row shows no growth toward the next level, so the empty string is always returned.
        return string.Empty;
    }
    #endregion


}
