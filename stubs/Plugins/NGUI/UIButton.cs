// Stand-in for NGUI: UIButton; a disabled button turns its collider off so it takes no input.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public bool isEnabled
    {
        get
        {
            Collider col = GetComponent<Collider>();
            return enabled && (col == null || col.enabled);
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            else
            {
                enabled = value;
            }
        }
    }
}
