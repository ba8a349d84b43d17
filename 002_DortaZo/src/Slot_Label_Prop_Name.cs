/// <summary>
/// Shows the string stored under the inspector-set key propName.
/// </summary>
public class Slot_Label_Prop_Name : Slot_Label
{
    [UnityEngine.SerializeField]
    private string propName;

    // 显示文本
    public override void SetInfo(ObjectData data)
    {
        Value = data.QueryString(propName);
    }
}
