/// <summary>
/// 精灵 数量比例
/// </summary>
public class Slot_Sprite_Count : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        float count = data.QueryFloat(DisplayType.Count_I.ToName());
        float maxCount = data.QueryFloat(DisplayType.MaxCount_I.ToName());
        if (maxCount > 0)
        {
            float result = GameTools.SafeDivide(count, maxCount);
            // The ratio is capped at 1, so 12 of 10 fills the sprite completely.
            SpriteFillAmount = result >= 1 ? 1 : result;
        }
        else
        {
            // A max of zero or less shows a full sprite.
            SpriteFillAmount = 1;
        }

    }
}
