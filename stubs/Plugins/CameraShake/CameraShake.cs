// Stand-in for the camera shake plug-in: CameraShake, which jolts its cameras' positions and puts them back.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        private static readonly List<CameraShake> s_Shakers = new List<CameraShake>();

        public List<Camera> cameras = new List<Camera>();

        private void OnEnable()
        {
            s_Shakers.Add(this);
        }

        private void OnDisable()
        {
            s_Shakers.Remove(this);
        }

        /// <summary>
        /// Shakes the cameras of every enabled CameraShake: after boomDelay, shockWaveCount jolts of
        /// up to incomingShake times blowUpStrength per axis, spread over shakeSpeed seconds. The
        /// stand-in has no shake source position, so range, outRangeShake and
        /// isConstraintToCamera change nothing.
        /// </summary>
        public static void Shake(int shockWaveCount, Vector3 incomingShake, Vector3 outRangeShake, float boomDelay, float range, float shakeSpeed, float blowUpStrength, bool isConstraintToCamera)
        {
            foreach (CameraShake shaker in s_Shakers)
            {
                shaker.StartCoroutine(shaker.DoShake(shockWaveCount, incomingShake * blowUpStrength, boomDelay, shakeSpeed));
            }
        }

        private IEnumerator DoShake(int waves, Vector3 amount, float delay, float duration)
        {
            yield return new WaitForSeconds(delay);
            List<Vector3> origins = new List<Vector3>();
            foreach (Camera camera in cameras)
            {
                origins.Add(camera.transform.localPosition);
            }
            for (int wave = 0; wave < waves; ++wave)
            {
                Vector3 jolt = new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
                for (int i = 0; i < cameras.Count; ++i)
                {
                    cameras[i].transform.localPosition = origins[i] + jolt;
                }
                yield return new WaitForSeconds(duration / waves);
            }
            for (int i = 0; i < cameras.Count; ++i)
            {
                cameras[i].transform.localPosition = origins[i];
            }
        }
    }
}
