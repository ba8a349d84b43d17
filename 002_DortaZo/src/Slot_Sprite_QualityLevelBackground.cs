/*
 * Appends the Quality_I integer to the sprite prefix: quality 3 gives Public_quality_03.
 */
using UnityEngine;

public class Slot_Sprite_QualityLevelBackground : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        int quality = data.QueryInt(DisplayType.Quality_I.ToName());
        this.SpriteName = "Public_quality_0" + quality;
    }
}
