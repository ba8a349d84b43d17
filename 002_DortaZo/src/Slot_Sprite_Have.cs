/// <summary>
/// 英雄拥有的状态
/// </summary>
public class Slot_Sprite_Have : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        int isHave = data.QueryInt(DisplayType.IsHave_I.ToName());
        // Shown only while the hero is not owned (IsHave_I is 0).
        SetEnable(isHave == 0);
    }
}
