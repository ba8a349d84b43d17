/*
 * Serialized label and sprite references that the unowned-card entry's logic fills in; each stays
 * null until it is assigned in the editor.
 */
using UnityEngine;

public partial class NotHasCardsItem : MonoBehaviour
{
    [SerializeField] private UILabel _idLabel = null;
    [SerializeField] private UISprite _iconSprite = null;
    [SerializeField] private UILabel _arenaLabel = null;
    [SerializeField] private UILabel _notFoundLabel = null;
}
