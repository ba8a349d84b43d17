/// <summary>
/// Slot New
/// </summary>
public class Slot_New : Slot_Behavior
{
    public override void SetInfo(ObjectData data)
    {
        // Shown when IsNew_I is nonzero; hidden when it is 0.
        SetEnable(data.QueryInt(DisplayType.IsNew_I.ToString()) == 0 ? false : true);
    }
}
