// Stand-in for NGUI: UICamera, the component on a camera that sends the UI its input events.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>The camera that handled the latest events.</summary>
    public static Camera currentCamera;

    void Update()
    {
        currentCamera = GetComponent<Camera>();
    }
}
