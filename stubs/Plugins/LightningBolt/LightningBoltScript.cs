// Stand-in for the lightning bolt effect plug-in: LightningBoltScript, which keeps the objects the bolt runs between.
using UnityEngine;

namespace DigitalRuby.LightningBolt
{
    public class LightningBoltScript : MonoBehaviour
    {
        public GameObject StartObject;

        public GameObject EndObject;
    }
}
