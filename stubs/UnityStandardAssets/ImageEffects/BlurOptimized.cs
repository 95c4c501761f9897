// Stand-in for the camera blur effect: it keeps the settings it is given and draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
        public int downsample;
        public float blurSize;
        public int blurIterations;
    }
}
