// Stand-in for the HUD text plug-in: HUDText, the floating-text component that damage-text prefabs carry.
using UnityEngine;

public class HUDText : MonoBehaviour
{
}
