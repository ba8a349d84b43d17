// Stand-in for the HUD text plug-in: UIFollowTarget, which keeps the world object a HUD element follows.
using UnityEngine;

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
}
