/*
 * Pulses the outline's size while zoom is on and holds the starting size otherwise.
 */
using UnityEngine;
public class PieceOutlineScp : MonoBehaviour
{
    Vector3 scaleInit;
    float theta;
    bool zoom;
    // Start is called before the first frame update
    void Start()
    {
        scaleInit = transform.localScale;
    }
    public void SetZoom(bool _zoom)
    {
        zoom = _zoom;
        // Resetting theta makes the next pulse start from the unscaled size.
        if (zoom == false) theta = 0;
    }
    void FixedUpdate()
    {
        if (zoom)
        {
            // abs(sin) keeps the factor between 1 and 1.2. theta rises 0.1 each fixed step, so one
            // pulse lasts about 31 steps (pi / 0.1).
            float scalar = 1 + 0.2f * Mathf.Abs(Mathf.Sin(theta));
            transform.localScale = scaleInit * scalar;
            theta += 0.1f;
        }
        else
        {
            transform.localScale = scaleInit;
        }
    }
}
