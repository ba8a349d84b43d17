/*
 * Wraps a CardData so a card panel can show its effect radius. GetData stores the card, the info
 * type and the localized icon and label, and Value scales Radius on each read. If the card is
 * null, GetData logs an error and returns null.
 */
using UnityEngine;

public class CardInfo_Radius : ICardInfo
{
    #region private function
    private CardInfo_Radius() { }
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
            // Radius is divided by 1000, so a stored 1500 is shown as "1.5" and 2000 as "2".
            return (Data.Radius / 1000f) +string.Empty;
        }
    }
    public string AddValue{
        get{
            // AddValue always returns the empty string for this row.
            return string.Empty;
        }
    }
    #endregion

    #region public function
    public static CardInfo_Radius GetData(CardData data, CardInfoType type)
    {
        if (data != null)
        {
            CardInfo_Radius instance = new CardInfo_Radius();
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
        // The next level is the card entry one TID higher, and without it there is nothing to
        // compare.
        if (!TD_CardsDataManage.Instance.ContainsKey(Data.TID + 1)) {
            return string.Empty;
        }
        
        CardData nextLvData = CardData.GetData (Data.TID + 1, 0);
        // When the card is already at its rarity's MaxLv, no growth is shown even if a higher TID
        // exists.
        if (Data.TdRarityData.MaxLv <= Data.Level) {
            return string.Empty;
        }

        // The difference stays in raw table units and is not divided by 1000, so radii of 1500 and
        // 1800 give "300".
        return (nextLvData.Radius - Data.Radius) + string.Empty;
    }
    #endregion
}
