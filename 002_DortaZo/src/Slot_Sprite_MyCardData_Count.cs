/*
 * Draws a card's progress bar. It looks up the card by instance ID and TID, sets the fill to
 * Number divided by UpgradeNumger, and picks a sprite colour for the bar's state.
 */
using UnityEngine;

public class Slot_Sprite_MyCardData_Count : Slot_Sprite
{
    public override void SetInfo(ObjectData data)
    {
        int instanceID = data.QueryInt(DisplayType.InstanceID_I.ToName());

        int tid = data.QueryInt(DisplayType.TID.ToName());
        
        CardData cardData = GameMgr.Instance.GetCardData(instanceID, tid);
        float cardDataNum = cardData.Number;
        float upgradeNumger = cardData.UpgradeNumger;
        float result = GameTools.SafeDivide(cardDataNum, upgradeNumger);
        
        // Example: Number 3 and UpgradeNumger 4 give a 0.75 blue fill, and 5 of 4 gives a full
        // yellow bar. UpgradeNumger of 0 or less always gives a full red bar.
        if (upgradeNumger > 0)
        {
            if (result >= 1)
            {
                this.SpriteFillAmount = 1;
                this.MySprite.spriteName = "Main_jingyan_yellow";
            }
            else
            {
                this.SpriteFillAmount = result; 
                this.MySprite.spriteName = "Main_jingyan_blue";
            }
        }
        else
        {
            this.SpriteFillAmount = 1;
            this.MySprite.spriteName = "Main_jingyan_red";
        }
    }
}
