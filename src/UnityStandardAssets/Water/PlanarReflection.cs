/*
 * Keeps a reflection camera, made on first use, at the mirror image of the rendering camera across
 * the tile's horizontal plane.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public class PlanarReflection : MonoBehaviour
    {
        public Camera reflectionCamera;

        public void WaterTileBeingRendered(Transform tr, Camera currentCam)
        {
            if (!reflectionCamera)
            {
                reflectionCamera = new GameObject().AddComponent<Camera>();
            }

            // The camera's mirror image across the tile's plane.
            Vector3 pos = currentCam.transform.position;
            // Only y flips; x and z stay the camera's.
            reflectionCamera.transform.position = new Vector3(pos.x, 2 * tr.position.y - pos.y, pos.z);
        }
    }
}
