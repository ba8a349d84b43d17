/*
 * Shows a total price from PriceAll_I, red when the player's balance in that currency is too low.
 */
using UnityEngine;

/// <summary>
/// 文本 法符价格 (总共价格)
/// </summary>
public class Slot_Label_PriceAll : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        int playerGold = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gold_I);
        int playerGems = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Gems_I);

        int cost = data.QueryInt(DisplayType.PriceAll_I.ToName());
        ItemDropType type = (ItemDropType)data.QueryInt(DisplayType.Type_I.ToName());

        // For example, gems 30 and a Gems total of 120 give red. Equal amounts stay white.
        Color color = GetColor(type, playerGold, playerGems, cost);
        // The coloured number is then passed through the inspector format by the Value setter.
        Value = NGUIText.EncodeColor(cost.ToString(), color);
    }

    /// <summary>
    /// Only the Gold and Gems types compare against a balance; every other type returns white.
    /// </summary>
    private Color GetColor(ItemDropType type, int playerGold, int playerGems, int price)
    {
        Color color = Color.white;

        switch (type)
        {
            case ItemDropType.Gold:
                color = playerGold < price ? Color.red : Color.white;
                break;
            case ItemDropType.Gems:
                color = playerGems < price ? Color.red : Color.white;
                break;
            default:
                break;
        }

        return color;
    }
}
