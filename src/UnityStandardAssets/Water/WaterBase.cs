using UnityEngine;

namespace UnityStandardAssets.Water
{
    public class WaterBase : MonoBehaviour
    {
        public WaterQuality waterQuality = WaterQuality.High;

        public void WaterTileBeingRendered(Transform tr, Camera currentCam)
        {
            // Above Low, the water's edges need the camera's depth.
            if (waterQuality > WaterQuality.Low)
            {
                currentCam.depthTextureMode |= DepthTextureMode.Depth;
            }
        }
    }
}
