/*
 * Serialized widgets for the popup over a chosen card slot: the slot display, background, up and
 * down buttons, info, upgrade and cost labels, and the template used to build the property-item
 * list.
 */
using UnityEngine;

public partial class SelectCardBtn : MonoBehaviour
{
    [SerializeField] private SlotBase _slot = null;
    [SerializeField] private UISprite _background = null;
    [SerializeField] private UILabel _downBtn = null;
    [SerializeField] private GameObject _upBtn = null;
    [SerializeField] private UILabel _infoLabel = null;
    [SerializeField] private UILabel _upgradeLabel = null;
    [SerializeField] private UILabel _moneyLabel = null;
    [SerializeField] private UISprite _moneyIcon = null;
    /// <summary>
    /// Passed as the third argument when the property-item list is first built.
    /// </summary>
    [SerializeField] private int _width = 0;
    [SerializeField] private CardPropItem _cardPropItemTemplate = null;
}
