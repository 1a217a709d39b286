/*
 * Scales this object's x size by 0.5 divided by the screen aspect; for example, a 1080 by 1920
 * screen gives 0.5 / 0.5625 ≈ 0.89.
 */
using UnityEngine;

namespace CubeClear
{
    public class BluePrintModScp : MonoBehaviour
    {

        void Start()
        {
            float currAspect = 0.5f;
            float cameraAspect = (float)Screen.width / (float)Screen.height;
            float ratio = currAspect / cameraAspect;
            transform.localScale = new Vector3(transform.localScale.x * ratio, transform.localScale.y, transform.localScale.z);
        }
    }
}
