/*
 * Shows this sprite only when the data's IsNew_I integer is nonzero.
 */
using UnityEngine;

public class Slot_Sprite_New : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        this.SetEnable(data.QueryInt(DisplayType.IsNew_I.ToString()) != 0);
    }
}
