// Stand-in for NGUI: UIToggle, a check box that a click switches.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public bool value;

    void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }
}
