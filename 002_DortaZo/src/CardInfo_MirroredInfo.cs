/*
 * Shows one mirrored-level figure of a card, picked by the info type (Common, Rare, Epic or
 * Legendary). GetData stores the card and type with localized icon and label. GetProp reads the
 * card's colon-separated MirrorLv text and returns the field for that type. Value and AddValue
 * call GetProp each time they are read, and AddValue compares against the card whose TID is one
 * higher. GetData returns null and logs an error when the card is null.
 */
using System;

public class CardInfo_MirroredInfo : ICardInfo
{
    private CardInfo_MirroredInfo() {}
    #region properties
    private CardData Data { get; set; }
    #endregion
    
    #region ICardInfo implementation
    public CardInfoType Type { get; private set; }
    public string Icon { get; private set; }
    public string Info { get; private set; }
    public string Value {
        get {
            // The figure is recomputed from Data on every read rather than stored.
            int prop = GetProp(Data, Type);
            return prop.ToString();
        }
    }
    public string AddValue {
        get {
            return GetAddProp();
        }
    }
    #endregion
    
    #region public function
    public static CardInfo_MirroredInfo GetData(CardData data , CardInfoType type)
    {
        if (data != null) {
            CardInfo_MirroredInfo instance = new CardInfo_MirroredInfo();
            instance.Data = data;
            instance.Type = type;
            instance.Icon = LocalizationManager.GetCardPropIconName(type);
            instance.Info =  LocalizationManager.GetCardPropInfo (type);
            return instance;
        } else {
            UnityEngine.Debug.LogError ("No CardData");
            return null;
        }
    }
    #endregion
    #region private function
    /// <summary>
    /// 获取属性变化值
    /// </summary>
    /// <returns>The add propp.</returns>
    private string GetAddProp()
    {
        // The next level is taken to be the card table entry whose TID is one higher. If that
        // entry is absent, the growth text is empty.
        if (!TD_CardsDataManage.Instance.ContainsKey (Data.TID + 1)) {
            return string.Empty;
        }

        // With this card at "1:2" and the next at "2:3", Mirrored_Common gives 2 - 1 = "1". The
        // result can be "0" or negative if the next level's field is equal or lower.
        int prop = GetProp(CardData.GetData(Data.TID + 1, 0) , Type);
        int addProp = prop - GetProp(Data , Type);
        return addProp.ToString();
    }

    /// <summary>
    /// 根据询问的镜像信息获取对应的镜像属性
    /// </summary>
    /// <returns>The prop.</returns>
    /// <param name="cardData">Card data.</param>
    /// <param name="type">Type.</param>
    public static int GetProp(CardData cardData , CardInfoType type)
    {
        // A null card counts as level 0, so missing data gives "0" instead of an error.
        if (cardData == null) {
            return 0;
        }

        // MirrorLv is split on ':' and its fields are read by position: 0 Common, 1 Rare, 2 Epic,
        // 3 Legendary. For "2:3:4:5", Mirrored_Epic gives 4.
        var str = cardData.TdCardData.MirrorLv.Split (new char[] { ':' });
        int mirroredLevel;
        switch (type) {
        case CardInfoType.Mirrored_Common:
            // Each length check returns 0 when the text has too few fields. For example, "2:3"
            // asked for Mirrored_Epic returns 0.
            if (str.Length < 1) {
                return 0;
            }
            // If the field is not a number, TryParse sets mirroredLevel to 0, so a value like "x"
            // or an empty field gives 0.
            int.TryParse (str [0], out mirroredLevel);
            break;
            
        case CardInfoType.Mirrored_Rare:
            if (str.Length < 2) {
                return 0;
            }
            int.TryParse (str [1], out mirroredLevel);
            break;
            
        case CardInfoType.Mirrored_Epic:
            if (str.Length < 3) {
                return 0;
            }
            int.TryParse (str [2], out mirroredLevel);
            break;
            
        case CardInfoType.Mirrored_Legendary:
            if (str.Length < 4) {
                return 0;
            }
            int.TryParse (str [3], out mirroredLevel);
            break;
            
        // Any type other than the four mirrored ones gives 0.
        default:
            mirroredLevel = 0;
            break;
        }
        return mirroredLevel;
    }
    #endregion
}
