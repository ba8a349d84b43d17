/*
 * Displays a card property icon by setting the serialized sprite's name.
 */
using UnityEngine;

public class CardPropItem : MonoBehaviour {

    [SerializeField]
    private UISprite _icon;

    public void SetInfo(string iconName)
    {
        _icon.spriteName = iconName;
    }

}
