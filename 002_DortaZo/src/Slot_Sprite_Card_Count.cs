/*
 * Fills a sprite with a card's count against its max and switches its sprite name by state.
 */
using UnityEngine;

/// <summary>
/// 精灵 残页进度条
/// </summary>
public class Slot_Sprite_Card_Count : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        float count = data.QueryFloat(DisplayType.Count_I.ToName());
        int maxCount = data.QueryInt(DisplayType.MaxCount_I.ToName());

        if (maxCount > 0)
        {
            float result = GameTools.SafeDivide(count, maxCount);
            // The SpriteFillAmount setter enables the object, so assigning spriteName directly
            // afterwards is enough.
            SpriteFillAmount = result;
            // For example, 3 of 6 gives fill 0.5 with Public_energy_02; a ratio of 1 or more uses
            // Public_energy_03.
            if (result >= 1.0f)
            {
                MySprite.spriteName = "Public_energy_03";
            }
            else
            {
                MySprite.spriteName = "Public_energy_02";
            }
        }
        else
        {
            // A max of zero or less gives a full bar using Public_energy_01.
            SpriteFillAmount = 1.0f;
            MySprite.spriteName = "Public_energy_01";
        }
    }
}
