/*
 * Shows the icon sprite named by the data's Icon_S string.
 */
using UnityEngine;

public class Slot_Sprite_Icon : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        this.SpriteName = data.QueryString(DisplayType.Icon_S.ToString());
    }
}
