using UnityEngine;

/// <summary>
/// Binding behavior which determines whether a NGUI collider is enabled.
/// The game object must have a NGUI collider and it must be the one referenced
/// in the collider field or an error may occur.
/// </summary>
[AddComponentMenu("NGUI/NData/Collider Binding")]
[System.Serializable]
public class NguiColliderBinding : NguiBooleanBinding
{
    private Collider _collider;

    /// <summary>
    /// The collider component we wish to enable/disable
    /// </summary>
    public  Collider Collider { get
    {
        // Unity's overloaded null check also matches a destroyed collider, forcing a fresh lookup.
        if (null == _collider)
        {
            _collider = GetComponent<Collider>();
        }
        return _collider;
    } }

    protected override void ApplyNewValue(bool newValue)
    {
        // A disabled collider gets no raycast hits, so input is ignored.
        Collider.enabled = newValue;
    }
}
