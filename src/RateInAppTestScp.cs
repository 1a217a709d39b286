/*
 * A button hook that finds CanvasRate and calls ShowRate, so the timing checks still apply.
 */
using Rate;
using UnityEngine;

public class RateInAppTestScp : MonoBehaviour
{
    public void Click()
    {
        CanvasRateScp rate = GameObject.Find("CanvasRate").GetComponent<CanvasRateScp>();
        rate.ShowRate();
    }
}
