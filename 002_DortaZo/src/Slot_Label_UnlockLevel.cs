/// <summary>
/// 文本 解锁等级
/// </summary>
public class Slot_Label_UnlockLevel : Slot_Label
{
    public override void SetInfo(ObjectData data)
    {
        int unlockLevel = data.QueryInt(DisplayType.UnlockLevel_I.ToName());
        int isHave = data.QueryInt(DisplayType.IsHave_I.ToName());
        // Setting Value enables the object, so the SetEnable call that follows decides final
        // visibility.
        Value = string.Format("GENERAL_UNLOCK_HERO".ToLanguage(), unlockLevel);
        // The label shows only while the hero is not owned (IsHave_I is 0).
        SetEnable(isHave == 0);
    }
}
