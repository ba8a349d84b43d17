/*
 * Fills a slider with a card's count against its max and picks the bar colour by state.
 */
using UnityEngine;
public class Slot_Slider_Card_Count : Slot_Slider
{
    public override void SetInfo(ObjectData data)
    {
        float count = data.QueryFloat(DisplayType.Count_I.ToName());
        int maxCount = data.QueryInt(DisplayType.MaxCount_I.ToName());
        if (maxCount > 0)
        {
            float result = GameTools.SafeDivide(count, maxCount);
            Value = result;
            // For example, 5 of 10 gives 0.5 with the blue bar; 10 of 10 or more gives the yellow
            // bar.
            if (result >= 1.0f)
            {
                SliderSpriteName = "Main_jingyan_yellow";
            }
            else
            {
                SliderSpriteName = "Main_jingyan_blue";
            }
        }
        else
        {
            // A max of zero or less shows a full red bar.
            Value = 1.0f;
            SliderSpriteName = "Main_jingyan_red";
        }
    }
}
