// Stand-in for the touch-gesture plug-in: Gesture, what a touch event hands its handlers.
using UnityEngine;

public class Gesture
{
    public int fingerIndex;

    /// <summary>
    /// The object under the pointer when the touch began; kept for the whole touch.
    /// </summary>
    public GameObject pickedObject;

    internal Vector3 position;

    /// <summary>
    /// The touch position in world space, at the camera depth of the given world position. Without a
    /// main camera, screen and world coordinates are taken as one.
    /// </summary>
    public Vector3 GetTouchToWorldPoint(Vector3 worldPosition)
    {
        Camera camera = Camera.main;
        if (camera == null)
        {
            return new Vector3(position.x, position.y, worldPosition.z);
        }
        float depth = camera.WorldToScreenPoint(worldPosition).z;
        return camera.ScreenToWorldPoint(new Vector3(position.x, position.y, depth));
    }
}
