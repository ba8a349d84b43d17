/*
 * Shows a card's "count/max" text, colouring it from the GameMgr card record, or the max-level
 * text when no maximum is set.
 */
using UnityEngine;

/// <summary>
/// 当前卡片 残页进度条 文本
/// </summary>
public class Slot_Label_Card_CountCurrentAndMax : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        CardData myCardData = GameMgr.Instance.GetCardData(data.ID, data.QueryInt(DisplayType.TID));

        int count = data.QueryInt(DisplayType.Count_I.ToName());
        int maxCount = data.QueryInt(DisplayType.MaxCount_I.ToName());

        // For example, count 7 and max 10 show "7/10", yellow when CardFull is true. The card
        // record is only read in this branch.
        if (maxCount > 0)
        {
            MyLabel.color = myCardData.CardFull ? Color.yellow : Color.white;
            Value = string.Format("{0}/{1}", count, maxCount);
        }
        else
        {
            // Colour is reset to white because this label may be reused after it was turned
            // yellow.
            MyLabel.color = Color.white;
            Value = LocalizationManager.GENERAL_MAX_LEVEL;
        }
    }
}
