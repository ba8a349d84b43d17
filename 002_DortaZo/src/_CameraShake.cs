/*
 * Puts the base camera shake component under the Utilities/Camera Shake menu.
 */
using UnityEngine;

[AddComponentMenu("Utilities/Camera Shake")]
public class _CameraShake : ThinksquirrelSoftware.Utilities.CameraShake
{


}
