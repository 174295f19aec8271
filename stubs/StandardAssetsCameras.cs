// Stand-in for the Standard Assets cameras (not the package itself): they keep what the game's
// scripts set; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class FreeLookCam : MonoBehaviour
    {
        public float m_LookAngle;

        public Transform Target { get; private set; }

        public void SetTarget(Transform newTransform) { Target = newTransform; }
    }

    public class ProtectCameraFromWallClip : MonoBehaviour
    {
        public float closestDistance;
    }
}
