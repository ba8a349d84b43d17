/// <summary>
/// Sets the sprite fill to count over max through GameTools.SafeDivide, capped at 1 from above.
/// </summary>
public class Slot_Sprite_Card_ExpBar : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        float count = data.QueryFloat(DisplayType.Count_I.ToName());
        float maxCount = data.QueryFloat(DisplayType.MaxCount_I.ToName());
        float result = GameTools.SafeDivide(count, maxCount);
        UnityEngine.Debug.LogError(result);
        SpriteFillAmount = result >= 1.0f ? 1.0f : result;
    }
}
