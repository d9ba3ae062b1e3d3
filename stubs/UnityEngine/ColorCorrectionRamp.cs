// Stand-in for Unity's standard-assets colour ramp image effect (not Unity): a plain component on
// the camera, switched on and off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionRamp : MonoBehaviour
    {
    }
}
