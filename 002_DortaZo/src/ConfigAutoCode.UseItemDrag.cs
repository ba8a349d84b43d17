/*
 * Serialized transforms for dragging: the root that follows the finger, and the anchor it glides
 * back to.
 */
using UnityEngine;

public partial class UseItemDrag : MonoBehaviour
{
    [SerializeField] private Transform _moveItemRoot = null;
    [SerializeField] private Transform _useItemToAnchor = null;
}
