/*
 * Shows a shop chest as a 3D model named by the data's Icon_S string, in the Complete_Shop
 * animation state.
 */
using UnityEngine;

public class Slot_Texture_ShoppingChestIcon : Slot_Behavior
{
    #region Non-Public Field
    private Model3DItem _chestModel;
    #endregion

    #region Public Method
    public override void SetInfo(ObjectData data)
    {
        // Added once and then reused, so repeated SetInfo calls don't stack components.
        if (null == _chestModel)
        {
            _chestModel = gameObject.AddComponent<Model3DItem>();
        }
        _chestModel.SetChestInfo(data.QueryString(DisplayType.Icon_S.ToName()),
            ChestAnimationState.Complete_Shop);
    }
    #endregion

}
