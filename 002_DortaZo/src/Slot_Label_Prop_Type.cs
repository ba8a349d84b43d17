/// <summary>
/// Shows the string stored under the inspector-chosen DisplayType's name.
/// </summary>
public class Slot_Label_Prop_Type : Slot_Label
{
    [UnityEngine.SerializeField]
    private DisplayType propType;

    public override void SetInfo(ObjectData data)
    {
        Value = data.QueryString(propType.ToName());
    }
}
