// Stand-in for the older lightning bolt effect plug-in: LightningBolt, which keeps the transform the bolt strikes.
using UnityEngine;

public class LightningBolt : MonoBehaviour
{
    public Transform target;
}
