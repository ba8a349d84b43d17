/*
 * Casts the data's Type_I integer to ItemDropType and shows that drop type's icon sprite.
 */
using UnityEngine;

public class Slot_Sprite_MoneyType : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        ItemDropType itemDropType = (ItemDropType)(data.QueryInt(DisplayType.Type_I.ToName()));
        this.SpriteName = itemDropType.ToIconName();
    }
}
