/// <summary>
/// 精灵 卡片 背景下的 精灵
/// </summary>
public class Slot_Sprite_Card_Quality : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        // Quality of zero or less falls back to the first background, "card_bg_1".
        int quality = data.QueryInt(DisplayType.Quality_I.ToString());
        SpriteName = "card_bg_" + (quality <= 0 ? 1 : quality);
    }
}
